using System;
using Selmetra.PQSetup.Models;

namespace PQSetup.Tests;

/// <summary>
/// The error dialog shows the device reply through FormatedJsonReturnedContent.
/// </summary>
public class ConnectionCommandResultTests
{
    [Fact]
    public void Braces_inside_a_string_value_do_not_change_the_indentation()
    {
        var result = new ConnectionCommandResult { ReturnedContent = @"{""error_message"":""bad value }""}" };

        string nl = Environment.NewLine;
        Assert.Equal("{" + nl + @"    ""error_message"":""bad value }""" + nl + "}", result.FormatedJsonReturnedContent);
    }
}
