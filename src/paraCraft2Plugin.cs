using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.PlugIns;
using System.Windows.Forms;

namespace paraCraft2
{
    ///<summary>
    /// <para>Every RhinoCommon .rhp assembly must have one and only one PlugIn-derived
    /// class. DO NOT create instances of this class yourself. It is the
    /// responsibility of Rhino to create an instance of this class.</para>
    ///</summary>
    public class paraCraft2Plugin : PlugIn
    {
        public paraCraft2Plugin()
        {
            // Rhino creates the single plug-in instance, and this line keeps a static reference to
            // it.
            Instance = this; 
        }

        ///<summary>Gets the only instance of the paraCraft2Plugin plug-in.</summary>
        public static paraCraft2Plugin Instance
        {
            // The setter is private, so only the constructor can set the instance. The value stays
            // null until Rhino has loaded the plug-in.
            get; private set;
        }      
    }
}
