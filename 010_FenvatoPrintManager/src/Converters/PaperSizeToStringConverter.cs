/*
 * Converts between integer paper-size codes and readable paper names for WPF bindings, using two
 * hand-kept tables that must mirror each other. Convert turns the bound value into an Int32 and
 * looks the code up; null, unlisted codes and the gap at 48 and 49 all display as A4. ConvertBack
 * matches the exact name text and returns the boxed code, falling back to 9, the A4 code, for null
 * or unknown names. Every name in the table is distinct, so each listed code survives a round trip
 * unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Fenvato.PrintManager.Converters
{
    public class PaperSizeToStringConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Null is treated as code 9, so an unset size shows as A4. System.Convert.ToInt32
            // accepts any IConvertible: a numeric string such as "12" gives 12 (B4) and a double
            // is rounded to an integer. Text like "A4" throws FormatException rather than reaching
            // the default.
            var viewToConvert = value != null ? System.Convert.ToInt32(value) : 9;
            switch (viewToConvert)
            {
                // Each code and name here must match its partner case in ConvertBack exactly. If
                // only this label were renamed, ConvertBack would no longer recognise it and would
                // return 9 instead of 1.
                case 1:
                    return "Letter";
                case 2:
                    return "Letter Small";
                case 3:
                    return "Tabloid";
                case 4:
                    return "Ledger";
                case 5:
                    return "Legal";
                case 6:
                    return "Statement";
                case 7:
                    return "Executive";
                case 8:
                    return "A3";
                // Code 9 is also the fallback for null and unlisted codes, so a displayed A4 does
                // not prove the code was 9. A code of 0 or 200 also appears as A4, and converting
                // it back yields 9.
                case 9:
                    return "A4";
                case 10:
                    return "A4 Small";
                case 11:
                    return "A5";
                // Plain B4 and B5 are separate entries from "B4 (ISO)" (42), "B4 Envelope" (33)
                // and the JIS variants further down. ConvertBack tells them apart only by the full
                // text, so each suffix must stay spelled exactly.
                case 12:
                    return "B4";
                case 13:
                    return "B5";
                case 14:
                    return "Folio";
                case 15:
                    return "Quarto";
                // Names such as "10 x 14 in" have spaces around the x. ConvertBack compares with
                // ordinal, case-sensitive string equality, so "10x14 in" would fall through to 9.
                case 16:
                    return "10 x 14 in";
                case 17:
                    return "11 x 17 in";
                case 18:
                    return "Note";
                // The numbered envelope names start with a # sign. The same exact-text rule
                // applies, so "9 Envelope" without the sign maps back to 9, not 19.
                case 19:
                    return "#9 Envelope";
                case 20:
                    return "#10 Envelope";
                case 21:
                    return "#11 Envelope";
                case 22:
                    return "#12 Envelope";
                case 23:
                    return "#14 Envelope";
                // Codes 24 to 26 share the Sheet suffix but each label appears once, so no two
                // codes share a label and ConvertBack stays one-to-one.
                case 24:
                    return "C Sheet";
                case 25:
                    return "D Sheet";
                case 26:
                    return "E Sheet";
                // In codes 27 to 38, the B envelope names differ from the plain B4 and B5 at 12
                // and 13 only by the word Envelope. That word alone decides which code comes back.
                case 27:
                    return "DL Envelope";
                case 28:
                    return "C5 Envelope";
                case 29:
                    return "C3 Envelope";
                case 30:
                    return "C4 Envelope";
                case 31:
                    return "C6 Envelope";
                case 32:
                    return "C65 Envelope";
                case 33:
                    return "B4 Envelope";
                case 34:
                    return "B5 Envelope";
                case 35:
                    return "B6 Envelope";
                case 36:
                    return "Italy Envelope";
                case 37:
                    return "Monarch Envelope";
                // "6 3/4 Envelope" contains a slash and spaces that ConvertBack must receive
                // character for character to return 38.
                case 38:
                    return "6 3/4 Envelope";
                case 39:
                    return "US Std Fanfold";
                case 40:
                    return "German Std Fanfold";
                case 41:
                    return "German Legal Fanfold";
                // Code 42 has one space before "(ISO)", matching the ConvertBack label for 42.
                case 42:
                    return "B4 (ISO)";
                case 43:
                    return "Japanese Postcard";
                case 44:
                    return "9 x 11 in";
                case 45:
                    return "10 x 11 in";
                case 46:
                    return "15 x 11 in";
                // The table jumps from 47 to 50, so codes 48 and 49 have no case. They show as A4
                // through the default and convert back as 9.
                case 47:
                    return "Envelope Invite";
                case 50:
                    return "Letter Extra";
                case 51:
                    return "Legal Extra";
                case 52:
                    return "Tabloid Extra";
                case 53:
                    return "A4 Extra";
                // Codes 54 to 56 are transverse variants, separate from the Rotated variants at 75
                // onward. Both kinds need their full suffix in ConvertBack.
                case 54:
                    return "Letter Transverse";
                case 55:
                    return "A4 Transverse";
                case 56:
                    return "Letter Extra Transverse";
                // The two Super names contain slashes as literal text, and only the exact string
                // "SuperA/SuperA/A4" maps back to 57.
                case 57:
                    return "SuperA/SuperA/A4";
                case 58:
                    return "SuperB/SuperB/A3";
                case 59:
                    return "Letter Plus";
                case 60:
                    return "A4 Plus";
                case 61:
                    return "A5 Transverse";
                case 62:
                    return "B5 (JIS) Transverse";
                case 63:
                    return "A3 Extra";
                case 64:
                    return "A5 Extra";
                case 65:
                    return "B5 (ISO) Extra";
                // The codes are not ordered by size; A2 is 66 while A3 is 8. Each code pairs with
                // its name only through these two case lists.
                case 66:
                    return "A2";
                case 67:
                    return "A3 Transverse";
                case 68:
                    return "A3 Extra Transverse";
                case 69:
                    return "Japanese Double Postcard";
                case 70:
                    return "A6";
                case 71:
                    return "Japanese Envelope Kaku #2";
                case 72:
                    return "Japanese Envelope Kaku #3";
                case 73:
                    return "Japanese Envelope Chou #3";
                case 74:
                    return "Japanese Envelope Chou #4";
                // Codes 75 to 92 mix Rotated variants of earlier sizes with a few new sizes, such
                // as B6 (JIS) at 88 and 12 x 11 in at 90. Each Rotated name has its own code; for
                // example, A4 Rotated is 77 while A4 is 9.
                case 75:
                    return "Letter Rotated";
                case 76:
                    return "A3 Rotated";
                case 77:
                    return "A4 Rotated";
                case 78:
                    return "A5 Rotated";
                case 79:
                    return "B4 (JIS) Rotated";
                case 80:
                    return "B5 (JIS) Rotated";
                case 81:
                    return "Japanese Postcard Rotated";
                case 82:
                    return "Double Japanese Postcard Rotated";
                case 83:
                    return "A6 Rotated";
                case 84:
                    return "Japanese Envelope Kaku #2 Rotated";
                case 85:
                    return "Japanese Envelope Kaku #3 Rotated";
                case 86:
                    return "Japanese Envelope Chou #3 Rotated";
                case 87:
                    return "Japanese Envelope Chou #4 Rotated";
                case 88:
                    return "B6 (JIS)";
                case 89:
                    return "B6 (JIS) Rotated";
                case 90:
                    return "12 x 11 in";
                case 91:
                    return "Japanese Envelope You #4";
                case 92:
                    return "Japanese Envelope You #4 Rotated";
                // Codes 93 to 118 are the PRC sizes. "PRC 32K(Big)" has no space before the
                // parenthesis, unlike the "(ISO)" and "(JIS)" names, so the ConvertBack case must
                // keep that spacing.
                case 93:
                    return "PRC 16K";
                case 94:
                    return "PRC 32K";
                case 95:
                    return "PRC 32K(Big)";
                case 96:
                    return "PRC Envelope #1";
                case 97:
                    return "PRC Envelope #2";
                case 98:
                    return "PRC Envelope #3";
                case 99:
                    return "PRC Envelope #4";
                case 100:
                    return "PRC Envelope #5";
                case 101:
                    return "PRC Envelope #6";
                case 102:
                    return "PRC Envelope #7";
                case 103:
                    return "PRC Envelope #8";
                case 104:
                    return "PRC Envelope #9";
                case 105:
                    return "PRC Envelope #10";
                // Codes 106 to 118 repeat 93 to 105 with the Rotated suffix, an offset of 13. For
                // example, PRC Envelope #1 is 96 and its rotated form is 109.
                case 106:
                    return "PRC 16K Rotated";
                case 107:
                    return "PRC 32K Rotated";
                case 108:
                    return "PRC 32K(Big) Rotated";
                case 109:
                    return "PRC Envelope #1 Rotated";
                case 110:
                    return "PRC Envelope #2 Rotated";
                case 111:
                    return "PRC Envelope #3 Rotated";
                case 112:
                    return "PRC Envelope #4 Rotated";
                case 113:
                    return "PRC Envelope #5 Rotated";
                case 114:
                    return "PRC Envelope #6 Rotated";
                case 115:
                    return "PRC Envelope #7 Rotated";
                case 116:
                    return "PRC Envelope #8 Rotated";
                case 117:
                    return "PRC Envelope #9 Rotated";
                case 118:
                    return "PRC Envelope #10 Rotated";
                // 118 is the highest listed code. Anything above it, below 1, or in the 48 to 49
                // gap lands here and shows as A4.
                default:
                    return "A4";
            }
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The result is a boxed Int32 whatever targetType asks for. A value that is not a
            // string becomes null through as and takes the null branch.
            var viewToConvert = value as String;
            // Null returns 9, the same A4 code that Convert uses for a null input, so an empty
            // binding stays A4 in both directions.
            if (viewToConvert == null)
            {
                return 9;
            }

            switch (viewToConvert)
            {
                // Matching is case-sensitive: "letter" or "LETTER" does not match here and returns
                // 9 from the default.
                case "Letter":
                    return 1;
                case "Letter Small":
                    return 2;
                case "Tabloid":
                    return 3;
                case "Ledger":
                    return 4;
                case "Legal":
                    return 5;
                case "Statement":
                    return 6;
                case "Executive":
                    return 7;
                case "A3":
                    return 8;
                // A4 maps to 9, the same value returned for null and unknown text, so the caller
                // cannot tell a chosen A4 from an unrecognised name.
                case "A4":
                    return 9;
                case "A4 Small":
                    return 10;
                case "A5":
                    return 11;
                case "B4":
                    return 12;
                case "B5":
                    return 13;
                case "Folio":
                    return 14;
                case "Quarto":
                    return 15;
                case "10 x 14 in":
                    return 16;
                case "11 x 17 in":
                    return 17;
                case "Note":
                    return 18;
                case "#9 Envelope":
                    return 19;
                case "#10 Envelope":
                    return 20;
                case "#11 Envelope":
                    return 21;
                case "#12 Envelope":
                    return 22;
                case "#14 Envelope":
                    return 23;
                case "C Sheet":
                    return 24;
                case "D Sheet":
                    return 25;
                case "E Sheet":
                    return 26;
                case "DL Envelope":
                    return 27;
                case "C5 Envelope":
                    return 28;
                case "C3 Envelope":
                    return 29;
                case "C4 Envelope":
                    return 30;
                case "C6 Envelope":
                    return 31;
                case "C65 Envelope":
                    return 32;
                case "B4 Envelope":
                    return 33;
                case "B5 Envelope":
                    return 34;
                case "B6 Envelope":
                    return 35;
                case "Italy Envelope":
                    return 36;
                case "Monarch Envelope":
                    return 37;
                case "6 3/4 Envelope":
                    return 38;
                case "US Std Fanfold":
                    return 39;
                case "German Std Fanfold":
                    return 40;
                case "German Legal Fanfold":
                    return 41;
                case "B4 (ISO)":
                    return 42;
                case "Japanese Postcard":
                    return 43;
                case "9 x 11 in":
                    return 44;
                case "10 x 11 in":
                    return 45;
                case "15 x 11 in":
                    return 46;
                case "Envelope Invite":
                    return 47;
                case "Letter Extra":
                    // No name maps to 48 or 49, so ConvertBack never returns those codes.
                    return 50;
                case "Legal Extra":
                    return 51;
                case "Tabloid Extra":
                    return 52;
                case "A4 Extra":
                    return 53;
                case "Letter Transverse":
                    return 54;
                case "A4 Transverse":
                    return 55;
                case "Letter Extra Transverse":
                    return 56;
                case "SuperA/SuperA/A4":
                    return 57;
                case "SuperB/SuperB/A3":
                    return 58;
                case "Letter Plus":
                    return 59;
                case "A4 Plus":
                    return 60;
                case "A5 Transverse":
                    return 61;
                case "B5 (JIS) Transverse":
                    return 62;
                case "A3 Extra":
                    return 63;
                case "A5 Extra":
                    return 64;
                case "B5 (ISO) Extra":
                    return 65;
                case "A2":
                    return 66;
                case "A3 Transverse":
                    return 67;
                case "A3 Extra Transverse":
                    return 68;
                case "Japanese Double Postcard":
                    return 69;
                case "A6":
                    return 70;
                case "Japanese Envelope Kaku #2":
                    return 71;
                case "Japanese Envelope Kaku #3":
                    return 72;
                case "Japanese Envelope Chou #3":
                    return 73;
                case "Japanese Envelope Chou #4":
                    return 74;
                case "Letter Rotated":
                    return 75;
                case "A3 Rotated":
                    return 76;
                case "A4 Rotated":
                    return 77;
                case "A5 Rotated":
                    return 78;
                case "B4 (JIS) Rotated":
                    return 79;
                case "B5 (JIS) Rotated":
                    return 80;
                case "Japanese Postcard Rotated":
                    return 81;
                case "Double Japanese Postcard Rotated":
                    return 82;
                case "A6 Rotated":
                    return 83;
                case "Japanese Envelope Kaku #2 Rotated":
                    return 84;
                case "Japanese Envelope Kaku #3 Rotated":
                    return 85;
                case "Japanese Envelope Chou #3 Rotated":
                    return 86;
                case "Japanese Envelope Chou #4 Rotated":
                    return 87;
                case "B6 (JIS)":
                    return 88;
                case "B6 (JIS) Rotated":
                    return 89;
                case "12 x 11 in":
                    return 90;
                case "Japanese Envelope You #4":
                    return 91;
                case "Japanese Envelope You #4 Rotated":
                    return 92;
                case "PRC 16K":
                    return 93;
                case "PRC 32K":
                    return 94;
                case "PRC 32K(Big)":
                    return 95;
                case "PRC Envelope #1":
                    return 96;
                case "PRC Envelope #2":
                    return 97;
                case "PRC Envelope #3":
                    return 98;
                case "PRC Envelope #4":
                    return 99;
                case "PRC Envelope #5":
                    return 100;
                case "PRC Envelope #6":
                    return 101;
                case "PRC Envelope #7":
                    return 102;
                case "PRC Envelope #8":
                    return 103;
                case "PRC Envelope #9":
                    return 104;
                case "PRC Envelope #10":
                    return 105;
                case "PRC 16K Rotated":
                    return 106;
                case "PRC 32K Rotated":
                    return 107;
                case "PRC 32K(Big) Rotated":
                    return 108;
                case "PRC Envelope #1 Rotated":
                    return 109;
                case "PRC Envelope #2 Rotated":
                    return 110;
                case "PRC Envelope #3 Rotated":
                    return 111;
                case "PRC Envelope #4 Rotated":
                    return 112;
                case "PRC Envelope #5 Rotated":
                    return 113;
                case "PRC Envelope #6 Rotated":
                    return 114;
                case "PRC Envelope #7 Rotated":
                    return 115;
                case "PRC Envelope #8 Rotated":
                    return 116;
                case "PRC Envelope #9 Rotated":
                    return 117;
                case "PRC Envelope #10 Rotated":
                    return 118;
                // Unknown names, including the empty string, return 9, so the bound source always
                // receives a listed code.
                default:
                    return 9;
            }
        }
    }
}
