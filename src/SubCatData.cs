namespace norletro
{
    /// <summary>
    /// One task title of the person form's task box: the title's ID and its name.
    /// </summary>
    public class SubCatData
    {
        public int Value { get; set; }
        public string Text { get; set; }
    }
}
