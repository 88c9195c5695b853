/*
 * Unit tests pin down Helper's behaviour for stored settings, profile-file settings, byte
 * cleaning, certificate address detection and chunking. Tests that change shared state, the
 * current directory or Scanner.ChunkProcessSize, put it back in finally blocks so later tests see
 * the usual values.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using AppCleaner;
using Xunit;

public class HelperTests
{
    [Fact]
    public void RegistrySettingsRoundTripAndStoreDefault() {
    // A GUID-based name keeps each run from reading values left by earlier runs.
    string Name = "Test" + Guid.NewGuid().ToString("N");
    Helper.SaveSetting(Name, "saved");
    Assert.Equal("saved", Helper.LoadSetting(Name, "other"));
    Assert.Equal("first", Helper.LoadSetting(Name + "New", "first"));
    // A different default still returns "first", so the first call's default must have been saved.
    Assert.Equal("first", Helper.LoadSetting(Name + "New", "second"));
    }

    [Fact]
    public void ProfileFileSettings() {
    string Old = Environment.CurrentDirectory;
    // An empty temp directory makes the relative profile path start out absent.
    Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    try {
        Assert.Equal("0", Helper.LoadSettingFromFile("MaxSize", "0", "test.profile"));
        Assert.Equal("MaxSize 0", File.ReadAllText("test.profile").Trim());
        // The lower-case key shows lookup ignores case; the missing key is then appended with its
        // default while the existing line keeps its text.
        File.WriteAllText("test.profile", "maxsize 40" + Environment.NewLine);
        Assert.Equal("40", Helper.LoadSettingFromFile("MaxSize", "0", "test.profile"));
        Assert.Equal("x", Helper.LoadSettingFromFile("Other", "x", "test.profile"));
        Assert.Equal(new[] { "maxsize 40", "Other x" }, File.ReadAllLines("test.profile"));
    } finally {
        Environment.CurrentDirectory = Old;
    }
    }

    [Fact]
    public void CleanDataKeepsSafeBytes() {
    byte[] Data = Encoding.ASCII.GetBytes("Ab1\x01\r\nc\rd\ne").Concat(new byte[] { 163, 200 }).ToArray();
    // Byte 1 is dropped, CR LF becomes Environment.NewLine, lone CR and LF vanish, byte 163
    // appears as £ and byte 200 is dropped.
    Assert.Equal("Ab1" + Environment.NewLine + "cde£", Helper.CleanData(Data, 0));
    // A limit of 1 cuts the result to its first two characters.
    Assert.Equal("Ab", Helper.CleanData(Data, 1));
    }

    [Fact]
    public void QuickCleanDataHashesOnlyWhenAsked() {
    byte[] Data = Encoding.ASCII.GetBytes("aZ9./:_-! \x05").Concat(new byte[] { 190 }).ToArray();
    Assert.Equal("aZ9./:_-", Helper.QuickCleanData(Data, false));
    // With true, two '#' are expected after the kept letters, digits and punctuation.
    Assert.Equal("aZ9./:_-##", Helper.QuickCleanData(Data, true));
    }

    [Fact]
    public void IsSSLCertificateSpotsCertAndSystemAddresses() {
    // The .crt, .crl, .cer and .ocsp endings match regardless of case, as do an ocsp host and an
    // upper-cased CertAndSystemNames entry.
    foreach (string Url in new[] { "http://x.com/a.CRT", "x.com/b.crl", "x.com/c.cer", "x.com/d.ocsp", "http://ocsp.x.com/", "http://" + Scanner.CertAndSystemNames[0].ToUpper() + ".com/" })
        Assert.True(Helper.IsSSLCertificate(Url), Url);
    Assert.False(Helper.IsSSLCertificate("http://example.com/index.html"));
    }

    [Fact]
    public void GetChunkCutsSections() {
    int Old = Scanner.ChunkProcessSize;
    // With 4-byte chunks, 10 bytes split into sections of 4, 4 and 2.
    Scanner.ChunkProcessSize = 4;
    try {
        byte[] Data = Enumerable.Range(0, 10).Select(i => (byte)i).ToArray();
        Assert.Equal(new byte[] { 0, 1, 2, 3 }, Helper.GetChunk(1, Data));
        Assert.Equal(new byte[] { 4, 5, 6, 7 }, Helper.GetChunk(2, Data));
        Assert.Equal(new byte[] { 8, 9 }, Helper.GetChunk(3, Data));
        // Section 0, a section past the end and any section of empty data all give null.
        Assert.Null(Helper.GetChunk(0, Data));
        Assert.Null(Helper.GetChunk(4, Data));
        Assert.Null(Helper.GetChunk(1, new byte[0]));
    } finally {
        Scanner.ChunkProcessSize = Old;
    }
    }
}
