/*
 * Measurement mode codes, 16-bit, with NotSpecified as zero default.
 */
namespace Selmetra.Fentetra.Lib.Ohco.Types;
public enum RhapsodyMeasurementMode : ushort
{
	NotSpecified,
	PqLogger,
    PqMeter,
    GenSet,
    Inrush,
    InverterEfficiency,
    MotorAnalyzer,
    Shipboard
}
