using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;

namespace RFID_Demo.Properties
{
    [DebuggerNonUserCode]

    /// <summary> 
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    internal class Resources
    {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary> 
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {

                if (object.ReferenceEquals(resourceMan, null))
                {
                    var resources = new ResourceManager("RFID_Demo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = resources;
                }
                return resourceMan;
            }
        }

        /// <summary> 
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen mit Hilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
