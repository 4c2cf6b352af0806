/// <summary>
/// Gives the name under which the obfuscator stored a class, member or namespace part. How it
/// scrambled them is not worked out: each name is given back as it is written, so callers find
/// what exists under its written name.
/// </summary>
public static class NameScrambler
{
    public static string ScrambleMethodName(string name)
    {
        return name;
    }

    public static string ScrambleGenericName(string name)
    {
        return name;
    }

    public static string ScrambleClassname(string name)
    {
        return name;
    }

    public static string MakeTagString(string name, string prefix)
    {
        return name;
    }
}
