/*
 * Holds one binding between a source function channel and a target channel, together with the
 * translated command that goes with it. All three are set by the constructor and can be replaced
 * later through their properties. The raw channel properties are hidden from property grids by
 * Browsable(false), so a grid shows the readable description properties instead.
 */
using System.ComponentModel;
using commComponents;
using System.Drawing.Design;

namespace sysComponents
{
    /// <summary>
    /// This class is the instance of the mapping between a source and a target object
    /// </summary>
    public class BindTable
    {
        private Zenbeto.HappyHome20.ObjModel.FunctionChannel _source;
        private Zenbeto.HappyHome20.ObjModel.FunctionChannel _target;
        private GWCommandTranslated _command;

        [Browsable(false)]
        public Zenbeto.HappyHome20.ObjModel.FunctionChannel source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string sourceDescription
        { 
            // Unlike targetDescription, this reads _source with no null check, so a source must be
            // set before the description is read.
            get { return _source.Description; }
        }
        
        [Browsable(false)]
        public Zenbeto.HappyHome20.ObjModel.FunctionChannel target
        {
            get { return _target; }
            set { _target = value; }
        }
        
        public string targetDescription
        {
            get 
            {
                // A missing target yields a null description rather than an exception, so a
                // binding can be shown before its target is chosen.
                if (_target != null)
                    return _target.Description;
                else
                    return null;
            }
        }
        
        public GWCommandTranslated command
        {
            get { return _command; }
            set { _command = value; }
        }

        public BindTable(Zenbeto.HappyHome20.ObjModel.FunctionChannel s, Zenbeto.HappyHome20.ObjModel.FunctionChannel t, GWCommandTranslated c)
        {
            _source = s; _target = t; _command = c;
        }
    }

}
