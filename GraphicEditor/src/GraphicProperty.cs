/*
 * Declares an attribute with no members, so it can only mark code.
 */
using System;

namespace GraphicEditor
{
    public class GraphicProperty : Attribute
    {
        public GraphicProperty()
        {
        }
    }
}
