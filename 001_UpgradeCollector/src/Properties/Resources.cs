/*
 * Exposes string resources embedded in this assembly through static read-only properties, each of
 * which asks one shared ResourceManager for a fixed key. The manager is built on the first read of
 * any property and then reused. Every lookup passes the single static culture held in Culture, so
 * setting Culture once changes the language of all later reads. Some properties look up a key
 * spelled exactly like the property, while others look up a short key unrelated to the property
 * name. In both cases it is the key literal, not the property name, that must match the resource
 * file.
 */
namespace UpgradeCollector.Properties
{
    /// <summary>
    /// The debugger attribute below makes debuggers step over these getters, so stepping through a
    /// caller goes straight past each resource lookup instead of into it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        /// <summary>
        /// The single ResourceManager shared by every property; it stays null until the first read
        /// of ResourceManager or of any string property, and once assigned it is never replaced.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// The culture passed to every lookup; null, its starting value, makes the manager use the
        /// calling thread's current UI culture at the moment of each call, so a thread that changes
        /// its UI culture gets different strings without touching this field.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// The EditorBrowsable setting only hides this member from ordinary code completion; code
        /// can still call GetString on this manager directly with a key that has no property here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Creating the manager lazily means loading the class costs nothing until some
                // string is actually read.
                if ((resourceMan == null))
                {
                    // The base name must equal the name of the embedded resources in this
                    // assembly's manifest; if the namespace or resource file is renamed without
                    // updating this literal, the first GetString call throws
                    // MissingManifestResourceException rather than returning null. The assembly
                    // given here supplies the neutral-culture strings and is the anchor from which
                    // satellite assemblies for other cultures are located.
                    resourceMan = new global::System.Resources.ResourceManager("UpgradeCollector.Properties.Resources", typeof(global::UpgradeCollector.Properties.Resources).Assembly);
                }
                // Later calls skip the creation step and return the same instance, so all
                // properties share the resource sets the manager has already loaded.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Because the backing field is static, a value set from any part of the program applies to
        /// every caller in the process, not only to the code that set it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Null is accepted and restores the thread-UI-culture behaviour; a new value affects
            // only reads made after the assignment, while strings already read stay in the
            // language they were read in.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each string property runs a new lookup on every read, passing the shared culture and
        /// falling back through parent cultures to the neutral set. For example, with Culture set
        /// to fr-CA the lookup tries fr-CA, then fr, then the neutral resources. If the key exists
        /// in none of them, GetString returns null rather than throwing, so callers receive null
        /// text.
        /// </summary>
        internal static string Text1
        {
            get
            {
                // The key looked up here differs from the property name, so renaming Text1 leaves
                // the lookup unchanged, whereas editing this literal points the property at a
                // different entry or at none.
                return ResourceManager.GetString("m1pOJb56vQ", resourceCulture);
            }
        }
        
        internal static string Text2
        {
            get
            {
                return ResourceManager.GetString("ABIOXZRT8f", resourceCulture);
            }
        }

        internal static string Text3
        {
            get
            {
                return ResourceManager.GetString("IABOC0rl8c", resourceCulture);
            }
        }

        internal static string Text4
        {
            get
            {
                return ResourceManager.GetString("KGbONgi4ET", resourceCulture);
            }
        }

        internal static string Text5
        {
            get
            {
                return ResourceManager.GetString("hKoOTkbtcB", resourceCulture);
            }
        }

        internal static string Text6
        {
            get
            {
                return ResourceManager.GetString("LH5OAPjBCj", resourceCulture);
            }
        }

        /// <summary>
        /// Here the key is spelled exactly like the property, unlike the numbered properties around
        /// it; still, only the literal in the getter is used, so renaming the property without the
        /// literal keeps reading the same entry.
        /// </summary>
        internal static string SectionFour
        {
            get
            {
                return ResourceManager.GetString("SectionFour", resourceCulture);
            }
        }

        /// <summary>
        /// The numbered properties skip the slot taken by each name-keyed property, so Text6 is
        /// followed by SectionFour and then Text8; the numbers carry no meaning for the lookup.
        /// </summary>
        internal static string Text8
        {
            get
            {
                return ResourceManager.GetString("LM5Okg4zcB", resourceCulture);
            }
        }

        internal static string Text9
        {
            get
            {
                return ResourceManager.GetString("Go7OliMZ6P", resourceCulture);
            }
        }

        internal static string Text10
        {
            get
            {
                return ResourceManager.GetString("Fi4OOvjIOv", resourceCulture);
            }
        }

        internal static string Text11
        {
            get
            {
                return ResourceManager.GetString("Ag2OJsOrEQ", resourceCulture);
            }
        }

        internal static string Text12
        {
            get
            {
                return ResourceManager.GetString("eMOOUOMRSt", resourceCulture);
            }
        }

        internal static string Text13
        {
            get
            {
                return ResourceManager.GetString("VcMOLaeejl", resourceCulture);
            }
        }

        internal static string Text14
        {
            get
            {
                return ResourceManager.GetString("gNqOnSTFiV", resourceCulture);
            }
        }

        internal static string Text15
        {
            get
            {
                return ResourceManager.GetString("E4cOiT17do", resourceCulture);
            }
        }

        internal static string Text16
        {
            get
            {
                return ResourceManager.GetString("Wt2OWpWHDx", resourceCulture);
            }
        }

        internal static string Text17
        {
            get
            {
                return ResourceManager.GetString("WR8O9dTXiR", resourceCulture);
            }
        }

        internal static string Text18
        {
            get
            {
                return ResourceManager.GetString("dc0OF7OHPk", resourceCulture);
            }
        }

        internal static string Text19
        {
            get
            {
                return ResourceManager.GetString("S31Ot7ztEe", resourceCulture);
            }
        }

        internal static string Text20
        {
            get
            {
                return ResourceManager.GetString("aVx2O81BcL", resourceCulture);
            }
        }

        internal static string SectionFive
        {
            get
            {
                return ResourceManager.GetString("SectionFive", resourceCulture);
            }
        }

        /// <summary>
        /// A misspelt key literal still builds, and it then yields null at run time, whereas a
        /// misspelt property name in a caller fails to build; a wrong key therefore shows up only
        /// when the text is read.
        /// </summary>
        internal static string CheckinFailed
        {
            get
            {
                return ResourceManager.GetString("CheckinFailed", resourceCulture);
            }
        }

        internal static string Text23
        {
            get
            {
                return ResourceManager.GetString("NRQO7QthTW", resourceCulture);
            }
        }

        internal static string Text24
        {
            get
            {
                return ResourceManager.GetString("Vk6O9MAKtc", resourceCulture);
            }
        }

        internal static string Text25
        {
            get
            {
                return ResourceManager.GetString("qL1OMvrMnQ", resourceCulture);
            }
        }

        internal static string Text26
        {
            get
            {
                return ResourceManager.GetString("sq4OUg45jM", resourceCulture);
            }
        }

        /// <summary>
        /// The Section properties appear in the order Four, Five, Two, Three; position in this
        /// class has no effect on what is returned, which depends only on the key and the culture.
        /// </summary>
        internal static string SectionTwo
        {
            get
            {
                return ResourceManager.GetString("SectionTwo", resourceCulture);
            }
        }

        internal static string Text28
        {
            get
            {
                return ResourceManager.GetString("CJFOpEaLhS", resourceCulture);
            }
        }

        internal static string Text29
        {
            get
            {
                return ResourceManager.GetString("flOOuarYqh", resourceCulture);
            }
        }

        internal static string Text30
        {
            get
            {
                return ResourceManager.GetString("YeTOvsoCpp", resourceCulture);
            }
        }

        internal static string Text31
        {
            get
            {
                return ResourceManager.GetString("bcOOXNP4DA", resourceCulture);
            }
        }

        internal static string Text32
        {
            get
            {
                return ResourceManager.GetString("ck0O7UlZ7U", resourceCulture);
            }
        }

        internal static string Text33
        {
            get
            {
                return ResourceManager.GetString("R9qOTbtmLH", resourceCulture);
            }
        }

        internal static string Text34
        {
            get
            {
                return ResourceManager.GetString("THbOjK7TqY", resourceCulture);
            }
        }

        /// <summary>
        /// Callers bind to property names while the resource file binds to keys, so renumbering or
        /// renaming these properties breaks callers without changing which text each entry holds.
        /// </summary>
        internal static string Text35
        {
            get
            {
                return ResourceManager.GetString("Hli1jwVmlS", resourceCulture);
            }
        }

        /// <summary>
        /// Like every property here, this one returns the stored text unchanged; any placeholders
        /// or line breaks in the entry reach the caller as they are, and formatting is left to the
        /// caller.
        /// </summary>
        internal static string ToolTip
        {
            get
            {
                return ResourceManager.GetString("ToolTip", resourceCulture);
            }
        }

        internal static string Text37
        {
            get
            {
                return ResourceManager.GetString("Ss0aHVaOoV", resourceCulture);
            }
        }

        internal static string SectionThree
        {
            get
            {
                return ResourceManager.GetString("SectionThree", resourceCulture);
            }
        }

        internal static string Text39
        {
            get
            {
                return ResourceManager.GetString("CXeaCbrHXf", resourceCulture);
            }
        }

        internal static string Text40
        {
            get
            {
                return ResourceManager.GetString("DfTaU3hh18", resourceCulture);
            }
        }

        internal static string Text41
        {
            get
            {
                return ResourceManager.GetString("QkfaNgRvJu", resourceCulture);
            }
        }

        internal static string Text42
        {
            get
            {
                return ResourceManager.GetString("RO7OQmAccs", resourceCulture);
            }
        }

        internal static string Text43
        {
            get
            {
                return ResourceManager.GetString("SJZOASanK1", resourceCulture);
            }
        }

        internal static string Text44
        {
            get
            {
                return ResourceManager.GetString("RA0Ot6ulwC", resourceCulture);
            }
        }

        internal static string Text45
        {
            get
            {
                return ResourceManager.GetString("rP0OI3ZrZv", resourceCulture);
            }
        }

        internal static string Text46
        {
            get
            {
                return ResourceManager.GetString("sDIOHQbfYd", resourceCulture);
            }
        }

        internal static string Text47
        {
            get
            {
                return ResourceManager.GetString("ojOOdeMLih", resourceCulture);
            }
        }

        internal static string Text48
        {
            get
            {
                return ResourceManager.GetString("Hir4OisL7S", resourceCulture);
            }
        }

        internal static string SectionToolTip
        {
            get
            {
                return ResourceManager.GetString("SectionToolTip", resourceCulture);
            }
        }

        internal static string Text50
        {
            get
            {
                return ResourceManager.GetString("Ja7OmSdpSX", resourceCulture);
            }
        }

        internal static string Text51
        {
            get
            {
                return ResourceManager.GetString("VpgOEHIHlZ", resourceCulture);
            }
        }

        internal static string Text52
        {
            get
            {
                return ResourceManager.GetString("iklOgnaFZM", resourceCulture);
            }
        }

        internal static string Text53
        {
            get
            {
                return ResourceManager.GetString("on9OC1HKNW", resourceCulture);
            }
        }

        internal static string Text54
        {
            get
            {
                return ResourceManager.GetString("nZ8OdRAVTV", resourceCulture);
            }
        }

        internal static string Text55
        {
            get
            {
                return ResourceManager.GetString("zS6OpUwJsL", resourceCulture);
            }
        }

        internal static string Text56
        {
            get
            {
                return ResourceManager.GetString("Dg1OzGAows", resourceCulture);
            }
        }

        internal static string Text57
        {
            get
            {
                return ResourceManager.GetString("vv1OGdPwk4", resourceCulture);
            }
        }

        internal static string Text58
        {
            get
            {
                return ResourceManager.GetString("COLGJtvsAo", resourceCulture);
            }
        }

        internal static string Text59
        {
            get
            {
                return ResourceManager.GetString("nO7GYVOfq6", resourceCulture);
            }
        }

        internal static string Text60
        {
            get
            {
                return ResourceManager.GetString("VdhG8Gy1cR", resourceCulture);
            }
        }

        internal static string Text61
        {
            get
            {
                return ResourceManager.GetString("WJlGOJLaV1", resourceCulture);
            }
        }

        internal static string Text62
        {
            get
            {
                return ResourceManager.GetString("Wf2GsOe4nU", resourceCulture);
            }
        }

        internal static string Text63
        {
            get
            {
                return ResourceManager.GetString("tnpGuVk4g9", resourceCulture);
            }
        }

        internal static string Text64
        {
            get
            {
                return ResourceManager.GetString("iq7GtRUWx5", resourceCulture);
            }
        }

        internal static string Text65
        {
            get
            {
                return ResourceManager.GetString("avGGnN9M8V", resourceCulture);
            }
        }

        internal static string Text66
        {
            get
            {
                return ResourceManager.GetString("U2qGh4mPcY", resourceCulture);
            }
        }

        internal static string Text67
        {
            get
            {
                return ResourceManager.GetString("vfgGrYRA2B", resourceCulture);
            }
        }

        internal static string Text68
        {
            get
            {
                return ResourceManager.GetString("i84GQFbfbg", resourceCulture);
            }
        }

        internal static string Text69
        {
            get
            {
                return ResourceManager.GetString("h6bGaSYOd6", resourceCulture);
            }
        }

        /// <summary>
        /// Reading a property throws only when no resources can be found at all; a key missing from
        /// every culture gives null, so code that immediately calls a method on the result fails at
        /// that call instead.
        /// </summary>
        internal static string CancelSuccessful
        {
            get
            {
                return ResourceManager.GetString("CancelSuccessful", resourceCulture);
            }
        }

        internal static string Text71
        {
            get
            {
                return ResourceManager.GetString("XOyGLX3jH3", resourceCulture);
            }
        }

        internal static string Text72
        {
            get
            {
                return ResourceManager.GetString("KR3GFrypJt", resourceCulture);
            }
        }

        internal static string Text73
        {
            get
            {
                return ResourceManager.GetString("fa2GRYBSoY", resourceCulture);
            }
        }

        internal static string Text74
        {
            get
            {
                return ResourceManager.GetString("a9pGBcNYnF", resourceCulture);
            }
        }

        internal static string Text75
        {
            get
            {
                return ResourceManager.GetString("w4mGErwWGQ", resourceCulture);
            }
        }

        internal static string Text76
        {
            get
            {
                return ResourceManager.GetString("oO9GNTsmXL", resourceCulture);
            }
        }

        internal static string Text77
        {
            get
            {
                return ResourceManager.GetString("nzlGcDLrzW", resourceCulture);
            }
        }

        internal static string Text78
        {
            get
            {
                return ResourceManager.GetString("W40GKlcJ7f", resourceCulture);
            }
        }

        /// <summary>
        /// The short keys follow no pattern tied to the property numbers, so the key for a given
        /// property can only be found by reading its getter.
        /// </summary>
        internal static string Text79
        {
            get
            {
                return ResourceManager.GetString("fxF7ZoRkNZ", resourceCulture);
            }
        }

        internal static string Text80
        {
            get
            {
                return ResourceManager.GetString("yuuZ1YQfbC", resourceCulture);
            }
        }

        internal static string Text81
        {
            get
            {
                return ResourceManager.GetString("g1rZlZ9bjV", resourceCulture);
            }
        }

        /// <summary>
        /// Adding a string requires both an entry with a matching key in the resource file and a
        /// property here that uses that key; a property without the entry returns null in every
        /// culture.
        /// </summary>
        internal static string FormServerConnection
        {
            get
            {
                return ResourceManager.GetString("FormServerConnection", resourceCulture);
            }
        }

        internal static string Text83
        {
            get
            {
                return ResourceManager.GetString("fXyZbJVouy", resourceCulture);
            }
        }

        internal static string Text84
        {
            get
            {
                return ResourceManager.GetString("IZwZYOc8rs", resourceCulture);
            }
        }

        internal static string Text85
        {
            get
            {
                return ResourceManager.GetString("y7wZfPPeZb", resourceCulture);
            }
        }

        internal static string Text86
        {
            get
            {
                return ResourceManager.GetString("QwmZmUWsO5", resourceCulture);
            }
        }

        internal static string Text87
        {
            get
            {
                return ResourceManager.GetString("cxgZUrgtvE", resourceCulture);
            }
        }

        internal static string Text88
        {
            get
            {
                return ResourceManager.GetString("W34ZSCX5S6", resourceCulture);
            }
        }

        internal static string Text89
        {
            get
            {
                return ResourceManager.GetString("fO1ZwAFivx", resourceCulture);
            }
        }

        internal static string Text90
        {
            get
            {
                return ResourceManager.GetString("bg0ZFm4PH6", resourceCulture);
            }
        }

        internal static string Text91
        {
            get
            {
                return ResourceManager.GetString("cd0Z1XfO5H", resourceCulture);
            }
        }

        internal static string Text92
        {
            get
            {
                return ResourceManager.GetString("YAFrshYvHR", resourceCulture);
            }
        }

        internal static string Text93
        {
            get
            {
                return ResourceManager.GetString("zsW90qlMtb", resourceCulture);
            }
        }

        internal static string Text94
        {
            get
            {
                return ResourceManager.GetString("GlzAIZF5O3", resourceCulture);
            }
        }

        internal static string Text95
        {
            get
            {
                return ResourceManager.GetString("V9mAlGr0tm", resourceCulture);
            }
        }

        internal static string Text96
        {
            get
            {
                return ResourceManager.GetString("MY7AvyEPuQ", resourceCulture);
            }
        }

        /// <summary>
        /// A satellite culture's file needs to hold only the keys it translates; readers in that
        /// culture get the neutral text for the keys it lacks, through the same fallback as every
        /// other property.
        /// </summary>
        internal static string UpdateUser
        {
            get
            {
                return ResourceManager.GetString("UpdateUser", resourceCulture);
            }
        }

        internal static string Text98
        {
            get
            {
                return ResourceManager.GetString("ywKAsTvtRs", resourceCulture);
            }
        }

        internal static string Text99
        {
            get
            {
                return ResourceManager.GetString("EkRAu1FpD9", resourceCulture);
            }
        }

        internal static string Text100
        {
            get
            {
                return ResourceManager.GetString("ma4Aem8qeA", resourceCulture);
            }
        }

        internal static string Text101
        {
            get
            {
                return ResourceManager.GetString("aoMADLo5L2", resourceCulture);
            }
        }

        internal static string Text102
        {
            get
            {
                return ResourceManager.GetString("kqMAnQFfd3", resourceCulture);
            }
        }

        internal static string Text103
        {
            get
            {
                return ResourceManager.GetString("RlNAS1ruBa", resourceCulture);
            }
        }

        internal static string Text104
        {
            get
            {
                return ResourceManager.GetString("mtYA7N7DEj", resourceCulture);
            }
        }

        internal static string Text105
        {
            get
            {
                return ResourceManager.GetString("tPuAKHzNIc", resourceCulture);
            }
        }

        internal static string Text106
        {
            get
            {
                return ResourceManager.GetString("YeYwD187LC", resourceCulture);
            }
        }

        internal static string Text107
        {
            get
            {
                return ResourceManager.GetString("QYYBexRZXc", resourceCulture);
            }
        }

        internal static string Text108
        {
            get
            {
                return ResourceManager.GetString("KNBBwdfERF", resourceCulture);
            }
        }

        internal static string Text109
        {
            get
            {
                return ResourceManager.GetString("Jc1B9XAawA", resourceCulture);
            }
        }

        internal static string Text110
        {
            get
            {
                return ResourceManager.GetString("WpmBssjWxl", resourceCulture);
            }
        }

        internal static string Text111
        {
            get
            {
                return ResourceManager.GetString("cQ7B7ucphw", resourceCulture);
            }
        }

        internal static string Text112
        {
            get
            {
                return ResourceManager.GetString("BII4ghZBeb", resourceCulture);
            }
        }

        internal static string Text113
        {
            get
            {
                return ResourceManager.GetString("cPxBz8Adx7", resourceCulture);
            }
        }

        internal static string Text114
        {
            get
            {
                return ResourceManager.GetString("vPKBvsa3LJ", resourceCulture);
            }
        }

        internal static string Text115
        {
            get
            {
                return ResourceManager.GetString("TBvB3eZ6lK", resourceCulture);
            }
        }

        internal static string Text116
        {
            get
            {
                return ResourceManager.GetString("ACuB2Y0Lnc", resourceCulture);
            }
        }

        internal static string Text117
        {
            get
            {
                return ResourceManager.GetString("Pln4amaaSA", resourceCulture);
            }
        }

        internal static string Text118
        {
            get
            {
                return ResourceManager.GetString("NVaBc2tql7", resourceCulture);
            }
        }

        /// <summary>
        /// From here on, properties come in pairs ending in NameStr and DescStr, each keyed by its
        /// own property name; the two members of a pair are separate entries, so a culture can
        /// translate one and leave the other to fall back.
        /// </summary>
        internal static string iFlow_NameStr
        {
            get
            {
                return ResourceManager.GetString("iFlow_NameStr", resourceCulture);
            }
        }

        internal static string iFlow_DescStr
        {
            get
            {
                return ResourceManager.GetString("iFlow_DescStr", resourceCulture);
            }
        }

        internal static string iFlowH_NameStr
        {
            get
            {
                return ResourceManager.GetString("iFlowH_NameStr", resourceCulture);
            }
        }

        internal static string iFlowH_DescStr
        {
            get
            {
                return ResourceManager.GetString("iFlowH_DescStr", resourceCulture);
            }
        }

        /// <summary>
        /// The lookup is case-sensitive by default and nothing here changes that, so this key with
        /// a lower-case first letter and the next key with an upper-case first letter must each
        /// match the resource file exactly as written.
        /// </summary>
        internal static string iP_Processing_NameStr
        {
            get
            {
                return ResourceManager.GetString("iP_Processing_NameStr", resourceCulture);
            }
        }

        internal static string IP_Processing_DescStr
        {
            get
            {
                return ResourceManager.GetString("IP_Processing_DescStr", resourceCulture);
            }
        }

        internal static string HiMAX_Sounder_NameStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_Sounder_NameStr", resourceCulture);
            }
        }

        internal static string HiMAX_Sounder_DescStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_Sounder_DescStr", resourceCulture);
            }
        }

        internal static string HiMAX_SingleSurvey_NameStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_SingleSurvey_NameStr", resourceCulture);
            }
        }

        internal static string HiMAX_SingleSurvey_DescStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_SingleSurvey_DescStr", resourceCulture);
            }
        }

        internal static string HiMAX_Multibeam_NameStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_Multibeam_NameStr", resourceCulture);
            }
        }

        internal static string HiMAX_Multibeam_DescStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_Multibeam_DescStr", resourceCulture);
            }
        }

        internal static string HiMAX_UnderPosition_NameStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_UnderPosition_NameStr", resourceCulture);
            }
        }

        internal static string HiMAX_UnderPosition_DescStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_UnderPosition_DescStr", resourceCulture);
            }
        }

        internal static string HiMAX_Construction_NameStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_Construction_NameStr", resourceCulture);
            }
        }

        internal static string HiMAX_Construction_DescStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_Construction_DescStr", resourceCulture);
            }
        }

        internal static string HiMAX_iBeam_NameStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_iBeam_NameStr", resourceCulture);
            }
        }

        internal static string HiMAX_iBeam_DescStr
        {
            get
            {
                return ResourceManager.GetString("HiMAX_iBeam_DescStr", resourceCulture);
            }
        }

        /// <summary>
        /// These name-keyed properties are looked up exactly like the numbered ones: the shared
        /// manager, the shared culture and the literal key below.
        /// </summary>
        internal static string MasterName
        {
            get
            {
                return ResourceManager.GetString("MasterName", resourceCulture);
            }
        }

        internal static string PatchType
        {
            get
            {
                return ResourceManager.GetString("PatchType", resourceCulture);
            }
        }

        internal static string MasterInfo
        {
            get
            {
                return ResourceManager.GetString("MasterInfo", resourceCulture);
            }
        }

        internal static string SoftwareInfo
        {
            get
            {
                return ResourceManager.GetString("SoftwareInfo", resourceCulture);
            }
        }

        /// <summary>
        /// The value is returned as stored; nothing here checks or parses it, so any required
        /// format is up to the resource file and the code that reads it.
        /// </summary>
        internal static string LAUNCHERUPLOADURL
        {
            get
            {
                return ResourceManager.GetString("LAUNCHERUPLOADURL", resourceCulture);
            }
        }

        /// <summary>
        /// Although its name differs in style from the others, this property follows the same rule:
        /// the key literal must match an entry, or the property reads null.
        /// </summary>
        internal static string infoSummarizeUpdatePack_LengthStr
        {
            get
            {
                return ResourceManager.GetString("infoSummarizeUpdatePack_LengthStr", resourceCulture);
            }
        }

        /// <summary>
        /// Because the getter returns the manager's result directly, an entry stored as empty text
        /// comes back as an empty string, while an absent entry comes back as null.
        /// </summary>
        internal static string UPDATE_NOTE
        {
            get
            {
                return ResourceManager.GetString("UPDATE_NOTE", resourceCulture);
            }
        }
    }
}
