/*
 * Sample enum that gives each member both a Description attribute and a Display attribute, so
 * either one can be read by reflection.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    public enum DisplayAttributeSampleType
    {
        [Description("NONE")]
        [Display(Name = "None", GroupName = "Grp None", Prompt = "Do Not Enter", Description = "Born as None" )]
        NONE = 0,

        /// <summary>
        /// The two attributes carry different texts: for AAA the Description attribute gives "TYPE
        /// AAA", while Display.Description gives "Born as AAA".
        /// </summary>
        [Display(Name = "Aaa", GroupName = "Grp AAA", Prompt = "AAA Enter", Description = "Born as AAA")]
        [Description("TYPE AAA")]
        AAA = 1,

        [Display(Name = "Bbb", GroupName = "Grp BBB", Prompt = "BBB Enter", Description = "Born as BBB")]
        [Description("TYPE BBB")]
        BBB = 2,

        [Display(Name = "Ccc", GroupName = "Grp CCC", Prompt = " Enter CCC", Description = "Born as CCC")]
        [Description("TYPE CCC")]
        CCC = 3,
    }
}
