namespace commComponents
{
    /// <summary>A function or page of the project, by its shown name and its GUID.</summary>
    public class ComponentReference
    {
        public string Name { get; private set; }
        public string Guid { get; private set; }

        public ComponentReference(string name, string guid)
        {
            Name = name;
            Guid = guid;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
