namespace QUADANIX.ToolExtensions.Data
{
    /// <summary>
    /// A Collection entry's name read through the driver: the tag of that name when there is one,
    /// else the name's own text as a constant value.
    /// </summary>
    public class DataTool
    {
        private readonly string name;

        public DataTool(iDriver driver, string name)
        {
            this.name = name;
            Tag = driver.GetTagByName(name);
        }

        public ITag Tag { get; }

        public bool IsTag => Tag != null;

        public string Value => IsTag ? Tag.Value : name;
    }
}
