/*
 * Carries a named entry with an index, an enabled flag fixed at construction, and settable group
 * and line-type markers; ToString yields the name so list controls show it.
 */
namespace commComponents
{
    public class ComponentInfo
    {
        public string Name { get; }

        public int IndexProperty { get; }
        public bool IsEnabled { get; }
        public bool IsGroup { get; set; }
        public LineTypeEnum lineType { get; set; }


        public ComponentInfo(string name, int indexProperty, bool isEnabled = true)
        {
            lineType = LineTypeEnum.Unset;
            this.Name = name;
            this.IndexProperty = indexProperty;
            this.IsEnabled = isEnabled;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
