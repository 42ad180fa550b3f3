/*
 * xUnit checks of Globel: rotation scaling against fixed numbers, a Terminal.ini save and load
 * round trip, and defaults for missing keys, with each settings test wrapped so the shipped file
 * is put back.
 */
using System;
using System.Drawing;
using System.IO;
using RenreDor;
using Xunit;

public class GlobelTests
{
    static readonly string Ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Terminal.ini");

    [Fact]
    public void GetRotateScalesXAndWidthByHeightOverWidthAndYAndHeightTheOtherWay()
    {
        Globel.Width = 800;
        Globel.Height = 480;
        // Worked: x 100*480/800=60, width 200*480/800=120, y 50*800/480=83.3 and height
        // 100*800/480=166.7, with both fractions expected rounded down.
        Assert.Equal(new Rectangle(60, 83, 120, 166), Globel.GetRotate(new Rectangle(100, 50, 200, 100)));
    }

    // Runs a settings job on the shipped Terminal.ini and leaves it as it was found.
    static void OnIni(Action job)
    {
        // The write sits in finally, so the file is restored even when an assertion throws;
        // Globel's static fields are not restored.
        string found = File.ReadAllText(Ini);
        try { job(); }
        finally { File.WriteAllText(Ini, found); }
    }

    [Fact]
    public void ReadComSetLoadsWhatWriteComsetSavedWithOneLinePerKey() => OnIni(() =>
    {
        Globel.CurrCom = "COM7";
        Globel.CurrBaudRateIndex = 4;
        Globel.CurrPackT = "A5";
        Globel.CurrPackW = "5A";
        Globel.WriteComset();
        // Saving twice, together with the one-line-per-key check below, requires a repeated save
        // to replace keys rather than append them.
        Globel.WriteComset();
        Globel.CurrCom = Globel.CurrPackT = Globel.CurrPackW = "changed";
        Globel.CurrBaudRateIndex = 0;
        Globel.ReadComSet();
        Assert.Equal(new object[] { "COM7", 4, "A5", "5A" }, new object[] { Globel.CurrCom, Globel.CurrBaudRateIndex, Globel.CurrPackT, Globel.CurrPackW });
        foreach (string key in new[] { "CurrCom=", "CurrBaudRate=", "PackHead=", "PackEnd=" })
            Assert.Single(File.ReadAllLines(Ini), line => line.StartsWith(key));
    });

    [Fact]
    public void ReadComSetGivesDefaultsForKeysMissingFromTheFile() => OnIni(() =>
    {
        // Only a section header is left, so every key is missing; the text fields are expected
        // empty and the baud index to stay 6.
        File.WriteAllText(Ini, "[DOWNLOAD]\r\n");
        Globel.CurrCom = Globel.CurrPackT = Globel.CurrPackW = "changed";
        Globel.CurrBaudRateIndex = 6;
        Globel.ReadComSet();
        Assert.Equal(new object[] { "", 6, "", "" }, new object[] { Globel.CurrCom, Globel.CurrBaudRateIndex, Globel.CurrPackT, Globel.CurrPackW });
    });
}
