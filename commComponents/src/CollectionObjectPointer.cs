using System.Collections.Generic;

namespace commComponents
{
    /// <summary>
    /// Holds one object, a list of objects, their type name and a key.
    /// </summary>
    public class CollectionObjectPointer
    {
        public object obj = new object();
        public List<object> objs = new List<object>();
        public string objsType;

        public object keyObj;
    }
}
