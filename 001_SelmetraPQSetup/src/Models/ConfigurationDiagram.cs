/*
 * Picks the wiring-diagram pictures and phase colors for one measurement setup. The constructor
 * stores a study kind, a topology and a phase color code. It then looks up four picture file names
 * in a three-dimensional table indexed by topology, color-code row and picture slot, and seven
 * color strings in a two-dimensional table indexed by color code. Empty entries, and the voltage
 * picture outside the energy study, become a placeholder name, and each name passes through
 * TopologyImageToPathConverter.Convert. All outputs are computed once, at construction, and read
 * afterwards through the public properties.
 */
using Selmetra.PQSetup.Helpers;

namespace Selmetra.PQSetup.Models
{
    internal class ConfigurationDiagram
    {
        // Index for Array to identify picture on the right device
        private const int indexDevice = 0;
        /// <summary>
        /// Slots 1 to 3 hold the voltage, phase current and neutral current pictures; the slot is
        /// the last index into the diagram table, after topology and color code.
        /// </summary>
        private const int indexVolt = 1;
        private const int indexCurr = 2;
        private const int indexCurrN = 3;

        /// <summary>
        /// Topology and color code are cast to int and used directly as array indices, so the
        /// topology must fall within the 11 diagram blocks and the color code within the 5 rows of
        /// both tables; otherwise the lookup throws IndexOutOfRangeException.
        /// </summary>
        ENUM_StudyConf _StudyConf;
        ENUM_TopologyConf _TopologyConf;
        ENUM_PhaseColorCodeConf _PhaseColorCode;

        /// <summary>
        /// Returned in place of any empty table entry, and for the voltage slot whenever the study
        /// is not energy, so each picture property gets a non-empty file name before conversion.
        /// </summary>
        private const string defaultImage = "empty.png";

        /// <summary>
        /// Seven #AARRGGBB strings per color code: columns 0 to 3 are the conductor colors for
        /// phases 1 to 3 and neutral, and columns 4 to 6 are the background colors for phases 1 to
        /// 3. The row is picked by the color code's integer value, the same value that picks the
        /// row in the diagram table.
        /// </summary>
        private string[,] _PhaseColor = new string[,]{
              {"#FF000000", "#FFFD0000", "#FF0000FA", "#FFA0A0A0", "#FFD8DCD8" , "#FFF8E0E0" ,  "#FFE0E4F8" }        // L1, L2, L3, N  for IEC
            , {"#FFFD0000", "#FF000000", "#FF0000FA", "#FFA0A0A0", "#FFF8E0E0" , "#FFD8DCD8" ,  "#FFE0E4F8" }        // L1, L2, L3, N for IEEE
            , {"#FF98442F", "#FF000000", "#FF8D8E90", "#FF0000FD", "#FFF0E8E0" , "#FFD8DCD8" ,  "#FFF0F0F0" }        // L1, L2, L3, N for ANSII
            , {"#FFFD0000" ,"#FFFDC613", "#FF0000FD", "#FF000000", "#FFF8E0E0" , "#FFF8F8D8" ,  "#FFE0E4F8" }         // L1, L2, L3, N  
            ,{"#FFFDC613", "#FF1AC41A", "#FFFD0000", "#FF0000FD","#FFF8F8D8" ,  "#FFE0F8E0" ,  "#FFF8E0E0" }            // for UK
        };

        /// <summary>
        /// Indexed as [topology, color code, slot], with 11 topology blocks, 5 rows per block and 4
        /// slots per row. Only the third, fourth and sixth blocks fill the neutral current slot, so
        /// other topologies get the placeholder there. Within a row, the device picture depends
        /// only on the row, never on the topology block.
        /// </summary>
        private string[,,] _ConfigurationDiagramms = new string[,,] {
            // for US
            {
                { "174x-device_3xU-4xI_US.png" , "174x-1ph_US-V.png" , "174x-1ph_US.png"       , "" }
                // for CA
              , { "174x-device_3xU-4xI_CA.png" , "174x-1ph_CA-V.png" , "174x-1ph_CA.png"       , "" }
                // for EU
              , { "174x-device_3xU-4xI_EU.png" , "174x-1ph_EU-V.png" , "174x-1ph_EU.png"       , "" }
                // for UK
              , { "174x-device_3xU-4xI_UK.png" , "174x-1ph_UK-V.png" , "174x-1ph_UK.png"       , "" }
                // for CN
              , { "174x-device_3xU-4xI_CN.png" , "174x-1ph_CN-V.png" , "174x-1ph_CN.png"       , "" }
            },
            // for US
            {
                { "174x-device_3xU-4xI_US.png" , "174x-1ph-IT_US-V.png" , "174x-1ph-IT_US.png"  , "" }
                // for CA
              , { "174x-device_3xU-4xI_CA.png" , "174x-1ph-IT_CA-V.png" , "174x-1ph-IT_CA.png"  , "" }
                // for EU
              , { "174x-device_3xU-4xI_EU.png" , "174x-1ph-IT_EU-V.png" , "174x-1ph-IT_EU.png"  , "" }
                // for UK
              , { "174x-device_3xU-4xI_UK.png" , "174x-1ph-IT_UK-V.png" , "174x-1ph-IT_UK.png"  , "" }
                // for CN
              , { "174x-device_3xU-4xI_CN.png" , "174x-1ph-IT_CN-V.png" , "174x-1ph-IT_CN.png"   , "" }
            },
            // Split-Phase
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Split_US-V.png",     "174x-Split_US.png",   "174x-Split_US-In.png"}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Split_CA-V.png",     "174x-Split_CA.png",   "174x-Split_CA-In.png"}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Split_EU-V.png",     "174x-Split_EU.png",   "174x-Split_EU-In.png"}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Split_UK-V.png",     "174x-Split_UK.png",   "174x-Split_UK-In.png"}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Split_CN-V.png",     "174x-Split_CN.png",   "174x-Split_CN-In.png"}   // CN
            },
            // 3ph-4w Wye Unbalanced N
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Wye_US-V.png",     "174x-Wye_US.png",   "174x-Wye_US-In.png"}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Wye_CA-V.png",     "174x-Wye_CA.png",   "174x-Wye_CA-In.png"}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Wye_EU-V.png",     "174x-Wye_EU.png",   "174x-Wye_EU-In.png"}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Wye_UK-V.png",     "174x-Wye_UK.png",   "174x-Wye_UK-In.png"}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Wye_CN-V.png",     "174x-Wye_CN.png",   "174x-Wye_CN-In.png"}   // CN
            },
            // 3ph-3w Wye Unbalanced
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Wye-IT_US-V.png",     "174x-Wye-IT_US.png",   ""}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Wye-IT_CA-V.png",     "174x-Wye-IT_CA.png",   ""}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Wye-IT_EU-V.png",     "174x-Wye-IT_EU.png",   ""}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Wye-IT_UK-V.png",     "174x-Wye-IT_UK.png",   ""}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Wye-IT_CN-V.png",     "174x-Wye-IT_CN.png",   ""}   // CN
            },
            // 3ph-4w Wye-Bal Unbalanced2
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Wye-Bal_US-V.png",     "174x-Wye-Bal_US.png",   "174x-Wye-Bal_US-In.png"}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Wye-Bal_CA-V.png",     "174x-Wye-Bal_CA.png",   "174x-Wye-Bal_CA-In.png"}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Wye-Bal_EU-V.png",     "174x-Wye-Bal_EU.png",   "174x-Wye-Bal_EU-In.png"}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Wye-Bal_UK-V.png",     "174x-Wye-Bal_UK.png",   "174x-Wye-Bal_UK-In.png"}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Wye-Bal_CN-V.png",     "174x-Wye-Bal_CN.png",   "174x-Wye-Bal_CN-In.png"}   // CN
            },
            // 3ph-3w Delta Unbalanced
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Delta_US-V.png",     "174x-Delta_US.png"   , ""}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Delta_CA-V.png",     "174x-Delta_CA.png"   , ""}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Delta_EU-V.png",     "174x-Delta_EU.png"   , ""}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Delta_UK-V.png",     "174x-Delta_UK.png"   , ""}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Delta_CN-V.png",     "174x-Delta_CN.png"   , ""}   // CN
            },
            // 3ph-3w Delta Bal Unbalanced1
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Delta-Bal_US-V.png",     "174x-Delta-Bal_US.png"   , ""}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Delta-Bal_CA-V.png",     "174x-Delta-Bal_CA.png"   , ""}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Delta-Bal_EU-V.png",     "174x-Delta-Bal_EU.png"   , ""}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Delta-Bal_UK-V.png",     "174x-Delta-Bal_UK.png"   , ""}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Delta-Bal_CN-V.png",     "174x-Delta-Bal_CN.png"   , ""}   // CN
            },
            // 3ph-3w Aron Unbalanced2 
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Aron_US-V.png",     "174x-Aron_US.png"   , ""}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Aron_CA-V.png",     "174x-Aron_CA.png"   , ""}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Aron_EU-V.png",     "174x-Aron_EU.png"   , ""}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Aron_UK-V.png",     "174x-Aron_UK.png"   , ""}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Aron_CN-V.png",     "174x-Aron_CN.png"   , ""}   // CN
              
            },
            // 3ph-4w Delta - Op Case with Ground Unbalanced
            {
                { "174x-device_3xU-4xI_US.png",   "174x-Delta-OL_US-V.png",     "174x-Delta-OL_US.png"   , ""}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-Delta-OL_CA-V.png",     "174x-Delta-OL_CA.png"   , ""}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-Delta-OL_EU-V.png",     "174x-Delta-OL_EU.png"   , ""}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-Delta-OL_UK-V.png",     "174x-Delta-OL_UK.png"   , ""}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-Delta-OL_CN-V.png",     "174x-Delta-OL_CN.png"   , ""}   // CN
            },
            // 3ph-4w Delta - High Leg Case with Ground Unbalanced
            {
                { "174x-device_3xU-4xI_US.png",   "174x-High-Leg-Delta_US-V.png",     "174x-High-Leg-Delta_US.png"   , ""}   // US
              , { "174x-device_3xU-4xI_CA.png",   "174x-High-Leg-Delta_CA-V.png",     "174x-High-Leg-Delta_CA.png"   , ""}   // CA
              , { "174x-device_3xU-4xI_EU.png",   "174x-High-Leg-Delta_EU-V.png",     "174x-High-Leg-Delta_EU.png"   , ""}   // EU
              , { "174x-device_3xU-4xI_UK.png",   "174x-High-Leg-Delta_UK-V.png",     "174x-High-Leg-Delta_UK.png"   , ""}   // UK
              , { "174x-device_3xU-4xI_CN.png",   "174x-High-Leg-Delta_CN-V.png",     "174x-High-Leg-Delta_CN.png"   , ""}   // CN
            }
        };

        /// <summary>
        /// The settings are stored first because the picture lookups below read the fields, not the
        /// parameters; reversing the order would index the table with the enums' default values.
        /// </summary>
        internal ConfigurationDiagram(ENUM_StudyConf studyConf, ENUM_TopologyConf topologyConf, ENUM_PhaseColorCodeConf phaseColorCodeConf)
        {
            _StudyConf= studyConf;
            _TopologyConf = topologyConf;
            _PhaseColorCode = phaseColorCodeConf;

            // Example: with topology value 3 and color code value 2, the Wye EU row is used,
            // giving the EU device picture, "174x-Wye_EU-V.png" (energy study only),
            // "174x-Wye_EU.png" and "174x-Wye_EU-In.png", each then converted.
            Property_Image_Device = TopologyImageToPathConverter.Convert(Device());
            Property_Image_Volt = TopologyImageToPathConverter.Convert(Volt());
            Property_Image_Curr = TopologyImageToPathConverter.Convert(Curr());
            Property_Image_CurrN = TopologyImageToPathConverter.Convert(CurrN());

            // Colors come from the same color code row, here read from the parameter; with value 2
            // the phase colors are "#FF98442F", "#FF000000" and "#FF8D8E90", and the neutral color
            // is "#FF0000FD".
            Property_ColorPhase1 = _PhaseColor[(int)phaseColorCodeConf, 0];
            Property_ColorPhase2 = _PhaseColor[(int)phaseColorCodeConf, 1];
            Property_ColorPhase3 = _PhaseColor[(int)phaseColorCodeConf, 2];
            Property_ColorPhaseN = _PhaseColor[(int)phaseColorCodeConf, 3];
            // The background columns have no neutral entry, so there are only three background
            // properties.
            BackgroundColorPhase1 = _PhaseColor[(int)phaseColorCodeConf, 4];
            BackgroundColorPhase2 = _PhaseColor[(int)phaseColorCodeConf, 5];
            BackgroundColorPhase3 = _PhaseColor[(int)phaseColorCodeConf, 6];
        }

        /// <summary>
        /// Device, Curr and CurrN follow one pattern: read their slot for the current topology and
        /// color code row, and replace an empty entry with the placeholder.
        /// </summary>
        private string Device()
        {
       
            if (_ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexDevice] == "")
                return defaultImage;
            else
                return _ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexDevice];
        }
        /// <summary>
        /// Volt is the only lookup that also depends on the study setting; for any study other than
        /// energy, the table is not read at all.
        /// </summary>
        private string Volt()
        {
            // The voltage picture is only shown for the energy study (voltage and current); the
            // load study gets the placeholder.
            if (_StudyConf == ENUM_StudyConf.energy)
                if (_ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexVolt] == "")
                    return defaultImage;
                else
                    return _ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexVolt];
            else
                return defaultImage;
  
        }
        /// <summary>
        /// Every row in the table fills the phase current slot, so this returns a table name for
        /// any in-range topology and color code.
        /// </summary>
        private string Curr()
        {
            if (_ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexCurr] == "")
                return defaultImage;
            else
                return _ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexCurr];
        }
        /// <summary>
        /// Returns the placeholder for blocks with an empty neutral slot, such as the delta and
        /// Aron topologies, and the "-In" picture for the rest.
        /// </summary>
        private string CurrN()
        {
            if (_ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexCurrN] == "")
                return defaultImage;
            else
                return _ConfigurationDiagramms[(int)_TopologyConf, (int)_PhaseColorCode, indexCurrN];
        }            


        /// <summary>
        /// These hold the converted lookup results. Nothing in the class recomputes them, so a
        /// different setting needs a new instance, while the public setters let callers overwrite a
        /// value directly.
        /// </summary>
        public string Property_Image_Device { get; set; }

        public string Property_Image_Volt { get; set; }

        public string Property_Image_Curr { get; set; }

        public string Property_Image_CurrN { get; set; }


        /// <summary>
        /// Conductor colors, from columns 0 to 3 of the selected color row.
        /// </summary>
        public string Property_ColorPhase1 { get; set; }

        public string Property_ColorPhase2 { get; set; }

        public string Property_ColorPhase3 { get; set; }

        public string Property_ColorPhaseN { get; set; }

        /// <summary>
        /// Background colors, from columns 4 to 6 of the selected color row, one per phase.
        /// </summary>
        public string BackgroundColorPhase1 { get; set; }

        public string BackgroundColorPhase2 { get; set; }

        public string BackgroundColorPhase3 { get; set; }
    }
}
