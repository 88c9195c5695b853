/*
 * Helpers for settings, byte cleanup and chunking. Settings persist either as registry values
 * under the current user's key named from Scanner.MainProgramName, or as "Name value" lines in a
 * profile file in the working directory. In both stores a missing setting is written back with its
 * default, so later reads find it. The byte helpers turn raw data into printable text, and
 * GetChunk splits a buffer into Scanner.ChunkProcessSize pieces.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using AppCleaner;


public class Helper
{
    public static void SaveSetting(string Name, string Value) {
    try {
        using (RegistryKey rk_base = Registry.CurrentUser.CreateSubKey(DataRegistryPath))
            rk_base.SetValue(Name, Value);   
    } catch {}
    }

    public static string LoadSetting(string Name, string Default) {
    RegistryKey rk_base = Registry.CurrentUser.CreateSubKey(DataRegistryPath);
    try {
        // A missing value makes GetValue return null, so ToString throws; the catch then stores
        // and returns the default.
        return rk_base.GetValue(Name).ToString();
    } catch {
        SaveSetting(Name, Default);
        return Default;
    } finally {
        rk_base.Close();
    }
    }

    static private string SafeValues = " 0123456789abcdefghijklmnopqrstuvwxyz!\"£$%^&*()_+=-|<>?:'#~,./{}[];@~|`";
    static string DataRegistryPath { get { using (RegistryKey rk_user = Registry.CurrentUser.CreateSubKey(Scanner.MainProgramName)) return rk_user.Name; } }

    public static string LoadSettingFromFile(string Name, string Default, string Profile) {
    string File = Environment.CurrentDirectory + @"\" + Profile;
    if (!System.IO.File.Exists(File)) {
        System.IO.File.WriteAllText(File, Name + " " + Default + Environment.NewLine);
        return Default;
    }
    string[] lines = System.IO.File.ReadAllLines(File);
    // Matching is a case-insensitive prefix test on the trimmed line, so the first line starting
    // with Name wins, even a longer name such as "SizeMax" for "Size".
    foreach (string line in lines) if (line.ToLower().Trim().StartsWith(Name.ToLower())) return line.ChopOffBefore(Name).Trim();
    StreamWriter file = System.IO.File.AppendText(File);
    file.WriteLine(Name + " " + Default);
    file.Close();
    return Default;
    }  

    public static string CleanData(byte[] MSData, int MaxSize)
    {
    string ClearData = "";
    Boolean FoundCR = false;
    foreach (byte b in MSData)
    {
        char c = (char)b;
        // The lookup lowercases the character, so uppercase letters pass wherever their lowercase
        // form is in SafeValues.
        if ((b > 31 && b < 180) && (SafeValues.IndexOf(c.ToString().ToLower()) > -1)) { ClearData += c.ToString(); FoundCR = false; }
        else if (b == 0x0D) FoundCR = true;
        else if (b == 0x0A && FoundCR) { ClearData += Environment.NewLine; FoundCR = false; }
        else FoundCR = false;
        // The limit is checked after appending, so the result can pass MaxSize slightly; zero or
        // less means no limit.
        if (MaxSize > 0 && ClearData.Length > MaxSize) break;
    }
    return ClearData;
    }    

    public static Boolean IsSSLCertificate(string Url) {
    Url = Url.ToLower();
    // These are substring tests anywhere in the lowercased URL, not only at its end.
    if (Url.IndexOf(".crt") > -1 || Url.IndexOf(".crl") > -1 || Url.IndexOf(".cer") > -1) return true;
    if (Url.IndexOf(".ocsp") > -1 || Url.IndexOf("ocsp.") > -1 ) return true;
    foreach (string Item in Scanner.CertAndSystemNames) if (Url.IndexOf(Item) > -1) return true;
    return false;        
    }
    
    /// <summary>
    /// Section is 1-based: with 10 bytes and a chunk size of 4, Section 3 starts at byte 8 and
    /// returns 2 bytes. Section 4, 0 or less, or empty data returns null.
    /// </summary>
    public static byte[] GetChunk(int Section, byte[] DataIn) {
    byte[] Result = null;  
    int Count = 0;
    int LoopPos = 0;
    while (LoopPos <= DataIn.Length-1)
    {
        Count++;
        if (Count == Section)
        {
        if ((LoopPos + Scanner.ChunkProcessSize) <= DataIn.Length)
        {
            Result = new byte[Scanner.ChunkProcessSize];
            Buffer.BlockCopy(DataIn, LoopPos, Result, 0, Scanner.ChunkProcessSize);
            return Result;
        } else
        {
            Result = new byte[DataIn.Length - LoopPos];
            Buffer.BlockCopy(DataIn, LoopPos, Result, 0, Result.Length);
            return Result;
        }
        }
        LoopPos += Scanner.ChunkProcessSize;
    }
    return null;
    }

    public static string QuickCleanData(byte[] Data, bool AddHash)
    {
    string ClearData = "";
    foreach (byte b in Data)
    {
        // Bytes up to 20 or from 190 are skipped even when AddHash is set; other unlisted bytes
        // become "#" only with AddHash.
        if (b <= 20 || b >= 190) continue;
        char c = (char)b;
        if (c >= 'a' && c <= 'z') ClearData += c.ToString(); else
        if (c >= 'A' && c <= 'Z') ClearData += c.ToString(); else
        if (c >= '0' && c <= '9') ClearData += c.ToString(); else
        if (c == '.' || c == '/' || c == ':' || c == '_' || c == '-') ClearData += c.ToString(); else
        if (AddHash) ClearData += "#";
    }
    return ClearData;
    }
}
