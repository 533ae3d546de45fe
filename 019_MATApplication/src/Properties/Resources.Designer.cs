namespace MAT.Application.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MAT.Application.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        internal static string MESSAGE1
        {
            get
            {
                return ResourceManager.GetString("MESSAGE1", resourceCulture);
            }
        }

        internal static string MESSAGE10
        {
            get
            {
                return ResourceManager.GetString("MESSAGE10", resourceCulture);
            }
        }

        internal static string MESSAGE11
        {
            get
            {
                return ResourceManager.GetString("MESSAGE11", resourceCulture);
            }
        }

        internal static string MESSAGE12
        {
            get
            {
                return ResourceManager.GetString("MESSAGE12", resourceCulture);
            }
        }

        internal static string MESSAGE13
        {
            get
            {
                return ResourceManager.GetString("MESSAGE13", resourceCulture);
            }
        }

        internal static string MESSAGE15
        {
            get
            {
                return ResourceManager.GetString("MESSAGE15", resourceCulture);
            }
        }

        internal static string MESSAGE16
        {
            get
            {
                return ResourceManager.GetString("MESSAGE16", resourceCulture);
            }
        }

        internal static string MESSAGE17
        {
            get
            {
                return ResourceManager.GetString("MESSAGE17", resourceCulture);
            }
        }

        internal static string MESSAGE18
        {
            get
            {
                return ResourceManager.GetString("MESSAGE18", resourceCulture);
            }
        }

        internal static string MESSAGE19
        {
            get
            {
                return ResourceManager.GetString("MESSAGE19", resourceCulture);
            }
        }

        internal static string MESSAGE2
        {
            get
            {
                return ResourceManager.GetString("MESSAGE2", resourceCulture);
            }
        }

        internal static string MESSAGE21
        {
            get
            {
                return ResourceManager.GetString("MESSAGE21", resourceCulture);
            }
        }

        internal static string MESSAGE22
        {
            get
            {
                return ResourceManager.GetString("MESSAGE22", resourceCulture);
            }
        }

        internal static string MESSAGE23
        {
            get
            {
                return ResourceManager.GetString("MESSAGE23", resourceCulture);
            }
        }

        internal static string MESSAGE24
        {
            get
            {
                return ResourceManager.GetString("MESSAGE24", resourceCulture);
            }
        }

        internal static string MESSAGE25
        {
            get
            {
                return ResourceManager.GetString("MESSAGE25", resourceCulture);
            }
        }

        internal static string MESSAGE26
        {
            get
            {
                return ResourceManager.GetString("MESSAGE26", resourceCulture);
            }
        }

        internal static string MESSAGE27
        {
            get
            {
                return ResourceManager.GetString("MESSAGE27", resourceCulture);
            }
        }

        internal static string MESSAGE28
        {
            get
            {
                return ResourceManager.GetString("MESSAGE28", resourceCulture);
            }
        }

        internal static string MESSAGE29
        {
            get
            {
                return ResourceManager.GetString("MESSAGE29", resourceCulture);
            }
        }

        internal static string MESSAGE3
        {
            get
            {
                return ResourceManager.GetString("MESSAGE3", resourceCulture);
            }
        }

        internal static string MESSAGE30
        {
            get
            {
                return ResourceManager.GetString("MESSAGE30", resourceCulture);
            }
        }

        internal static string MESSAGE31
        {
            get
            {
                return ResourceManager.GetString("MESSAGE31", resourceCulture);
            }
        }

        internal static string MESSAGE32
        {
            get
            {
                return ResourceManager.GetString("MESSAGE32", resourceCulture);
            }
        }

        internal static string MESSAGE33
        {
            get
            {
                return ResourceManager.GetString("MESSAGE33", resourceCulture);
            }
        }

        internal static string MESSAGE34
        {
            get
            {
                return ResourceManager.GetString("MESSAGE34", resourceCulture);
            }
        }

        internal static string MESSAGE35
        {
            get
            {
                return ResourceManager.GetString("MESSAGE35", resourceCulture);
            }
        }

        internal static string MESSAGE36
        {
            get
            {
                return ResourceManager.GetString("MESSAGE36", resourceCulture);
            }
        }

        internal static string MESSAGE37
        {
            get
            {
                return ResourceManager.GetString("MESSAGE37", resourceCulture);
            }
        }

        internal static string MESSAGE38
        {
            get
            {
                return ResourceManager.GetString("MESSAGE38", resourceCulture);
            }
        }

        internal static string MESSAGE39
        {
            get
            {
                return ResourceManager.GetString("MESSAGE39", resourceCulture);
            }
        }

        internal static string MESSAGE4
        {
            get
            {
                return ResourceManager.GetString("MESSAGE4", resourceCulture);
            }
        }

        internal static string MESSAGE40
        {
            get
            {
                return ResourceManager.GetString("MESSAGE40", resourceCulture);
            }
        }

        internal static string MESSAGE41
        {
            get
            {
                return ResourceManager.GetString("MESSAGE41", resourceCulture);
            }
        }

        internal static string MESSAGE42
        {
            get
            {
                return ResourceManager.GetString("MESSAGE42", resourceCulture);
            }
        }

        internal static string MESSAGE43
        {
            get
            {
                return ResourceManager.GetString("MESSAGE43", resourceCulture);
            }
        }

        internal static string MESSAGE44
        {
            get
            {
                return ResourceManager.GetString("MESSAGE44", resourceCulture);
            }
        }

        internal static string MESSAGE45
        {
            get
            {
                return ResourceManager.GetString("MESSAGE45", resourceCulture);
            }
        }

        internal static string MESSAGE46
        {
            get
            {
                return ResourceManager.GetString("MESSAGE46", resourceCulture);
            }
        }

        internal static string MESSAGE47
        {
            get
            {
                return ResourceManager.GetString("MESSAGE47", resourceCulture);
            }
        }

        internal static string MESSAGE48
        {
            get
            {
                return ResourceManager.GetString("MESSAGE48", resourceCulture);
            }
        }

        internal static string MESSAGE49
        {
            get
            {
                return ResourceManager.GetString("MESSAGE49", resourceCulture);
            }
        }

        internal static string MESSAGE5
        {
            get
            {
                return ResourceManager.GetString("MESSAGE5", resourceCulture);
            }
        }

        internal static string MESSAGE50
        {
            get
            {
                return ResourceManager.GetString("MESSAGE50", resourceCulture);
            }
        }

        internal static string MESSAGE51
        {
            get
            {
                return ResourceManager.GetString("MESSAGE51", resourceCulture);
            }
        }

        internal static string MESSAGE52
        {
            get
            {
                return ResourceManager.GetString("MESSAGE52", resourceCulture);
            }
        }

        internal static string MESSAGE53
        {
            get
            {
                return ResourceManager.GetString("MESSAGE53", resourceCulture);
            }
        }

        internal static string MESSAGE54
        {
            get
            {
                return ResourceManager.GetString("MESSAGE54", resourceCulture);
            }
        }

        internal static string MESSAGE55
        {
            get
            {
                return ResourceManager.GetString("MESSAGE55", resourceCulture);
            }
        }

        internal static string MESSAGE56
        {
            get
            {
                return ResourceManager.GetString("MESSAGE56", resourceCulture);
            }
        }

        internal static string MESSAGE57
        {
            get
            {
                return ResourceManager.GetString("MESSAGE57", resourceCulture);
            }
        }

        internal static string MESSAGE58
        {
            get
            {
                return ResourceManager.GetString("MESSAGE58", resourceCulture);
            }
        }

        internal static string MESSAGE59
        {
            get
            {
                return ResourceManager.GetString("MESSAGE59", resourceCulture);
            }
        }

        internal static string MESSAGE6
        {
            get
            {
                return ResourceManager.GetString("MESSAGE6", resourceCulture);
            }
        }

        internal static string MESSAGE7
        {
            get
            {
                return ResourceManager.GetString("MESSAGE7", resourceCulture);
            }
        }

        internal static string MESSAGE8
        {
            get
            {
                return ResourceManager.GetString("MESSAGE8", resourceCulture);
            }
        }

        internal static string MESSAGE9
        {
            get
            {
                return ResourceManager.GetString("MESSAGE9", resourceCulture);
            }
        }

        internal static string MSG1
        {
            get
            {
                return ResourceManager.GetString("MSG1", resourceCulture);
            }
        }

        internal static string MSG2
        {
            get
            {
                return ResourceManager.GetString("MSG2", resourceCulture);
            }
        }
    }
}
