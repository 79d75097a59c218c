/*
 * Stores one template choice, shown in a property grid as Tipo under Aspetto; init, updateNodeText
 * and generateCommandDescs do nothing.
 */
using commComponents;
using commComponents.CustomAttributes;
using System.ComponentModel;
using System.Drawing.Design;

namespace UIComponents
{
    public class Home
    {
        public enum template
        {
            Azzurro,
            Lilla,
            Arancio
        }

        /// <summary>
        /// Starts as Azzurro, the enum's zero value, until Tipo is set.
        /// </summary>
        template templ;

        public Home()
        {

        }

        [Category("Aspetto"),
        Description ("Template Principale")]
        public template Tipo
        {
            get { return templ; }
            set { templ = value; }
        }

        internal void init()
        {

        }

        public void updateNodeText()
        {

        }

        public void generateCommandDescs()
        {

        }
    }
}
