/*
 * xUnit facts pinning two behaviours: how FentetraCompatibleFloatFormatter rounds a float to a
 * count of significant digits, chooses fixed or exponent form and uses the culture's decimal
 * separator, and how WhoamiRsp joins the serial number and table texts into its log label.
 */
using System.Globalization;
using Selmetra.Fentetra.CommonInterfaces.Format;

namespace Selmetra.Fentetra.CommonInterfaces.Tests;

public class FloatFormatterTests
{
    [Fact]
    public void Trims_to_significant_digits_with_the_cultures_separator_and_carries_rounding_into_the_exponent()
    {
        var formatter = new FentetraCompatibleFloatFormatter();
        var fi = CultureInfo.GetCultureInfo("fi-FI");
        Assert.Equal("123,5", formatter.ToString(123.456f, 4, fi));
        Assert.Equal("0.0123", formatter.ToString(0.012345f, 3, CultureInfo.InvariantCulture));
        Assert.Equal("1,2e-07", formatter.ToString(1.23e-7f, 2, fi));
        // 9.96e-7 rounded to two significant digits is 10e-7, so the carry moves into the exponent
        // and the trailing zero is dropped, giving 1e-06.
        Assert.Equal("1e-06", formatter.ToString(9.96e-7f, 2, CultureInfo.InvariantCulture));
    }
}

public class WhoamiRspTests
{
    [Fact]
    public void Log_label_joins_unit_name_serial_and_the_user_name_from_the_tables()
    {
        // Table texts are UTF-16 with a NUL terminator.
        static byte[] Text(string s) => System.Text.Encoding.Unicode.GetBytes(s + "\0");
        var msg = new Selmetra.Fentetra.Lib.Ohco.Messages.OhcoMsgWhoami { SerialNumber = "123" };
        var tables = new Selmetra.Fentetra.Lib.Ohco.Tables.IOhcoTable[]
        {
            new Selmetra.Fentetra.Lib.Ohco.Tables.OhcoTable16 { Bytes = Text("Unit") },
            new Selmetra.Fentetra.Lib.Ohco.Tables.OhcoTable79 { Bytes = Text("Site") },
        };
        var rsp = new InstrumentCommunication.WhoamiRsp(msg, tables);
        Assert.Equal("Unit 123 (Site)", rsp.GetLogLabel());
        // With no tables the unit name is empty and the parenthesised part is left out, so the
        // label keeps a leading space.
        Assert.Equal(" 123", new InstrumentCommunication.WhoamiRsp(msg, []).GetLogLabel());
    }
}
