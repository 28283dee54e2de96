/*
 * Supplies the property grid with a drop-down of installed font family names while still allowing
 * free text, because the list is offered but not exclusive. The names are copied into an array
 * before the font collection is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Text;

namespace Fenvato.PrintManager.PrintManagerConfiguration
{
    public class FontNamePropertyGridConvertor : StringConverter
    {
        public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            using (var fonts = new InstalledFontCollection())
            {
                var fontFamilies = fonts.Families;
                var numFonts = fontFamilies.Length;
                var fontNames = new string[numFonts];

                for (var i = 0; i < numFonts; i++)
                {
                    fontNames[i] = fontFamilies[i].Name;
                }

                return new StandardValuesCollection(fontNames);
            }
        }

        /// <summary>
        /// Returning false lets a user type a font name that is not in the installed list.
        /// </summary>
        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
