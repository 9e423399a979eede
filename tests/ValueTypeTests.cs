using System;
using Valberio.Equipment.SMD4Api;
using Xunit;

public class ValueTypeTests
{
    [Fact]
    public void FirmwareVersionParses()
    {
        var v = new FirmwareVersion("21045.7");
        Assert.Equal(new DateTime(2021, 2, 14), v.Date);
        Assert.Equal(7, v.BuildNumber);
        Assert.Equal("21045.7", v.ToString());
    }
}
