namespace _1C948E24B
{
    /// <summary>
    /// A song of the jukebox: the cue that plays it and the cue sheet that holds the cue.
    /// </summary>
    public class T_FDC26BEF
    {
        public string cueName;
        public string sheetName;
    }
}
