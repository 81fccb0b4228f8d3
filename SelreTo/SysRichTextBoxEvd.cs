/*
 * Wraps the WinForms RichTextBox so callers work with the program's own TextAlign enum and a
 * ParaListStyle object instead of HorizontalAlignment and the bullet flag, and makes Find select
 * what it finds. The alignment and list properties translate in both directions on every access
 * and keep no state of their own. SysRTBPanel is a user control that only holds public references
 * to a form, a help provider, such an editor and two strings.
 */
using System.Windows.Forms;

namespace SelreTo
{
    /// <summary>
    /// Выравнивание абзаца
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// Values start at 1, so default(TextAlign), which is 0, matches no member; the
        /// SelectionAlignment setter still turns it into Left through its default branch.
        /// </summary>
        Left = 1,
        Right = 2,
        Center = 3
    }

    /// <summary>
    /// RichTextBox редактора документов
    /// </summary>
    public class SysRichTextBoxEvd : RichTextBox
    {
        /// <summary>
        /// Список в абзаце; из него применяется только маркер (есть или нет).
        /// </summary>
        public class ParaListStyle
        {
            public enum ListType
            {
                None = 0,
                Bullet = 1
            }

            public enum ListStyle
            {
                NumberAndParenthesis = 0
            }

            public int BulletCharCode;
            public int NumberingStart;
            public ListStyle Style;
            public ListType Type;
        }

        /// <summary>
        /// Declared with new, so this property is used only when the control is reached through a
        /// SysRichTextBoxEvd reference; through a RichTextBox reference the base
        /// HorizontalAlignment property answers instead.
        /// </summary>
        public new TextAlign SelectionAlignment
        {
            get
            {
                switch (base.SelectionAlignment)
                {
                    case HorizontalAlignment.Right:
                        return TextAlign.Right;
                    case HorizontalAlignment.Center:
                        return TextAlign.Center;
                    // HorizontalAlignment.Left lands here, together with any value other than
                    // Right or Center.
                    default:
                        return TextAlign.Left;
                }
            }
            set
            {
                switch (value)
                {
                    case TextAlign.Right:
                        base.SelectionAlignment = HorizontalAlignment.Right;
                        break;
                    case TextAlign.Center:
                        base.SelectionAlignment = HorizontalAlignment.Center;
                        break;
                    default:
                        base.SelectionAlignment = HorizontalAlignment.Left;
                        break;
                }
            }
        }

        public ParaListStyle SelectionListType
        {
            get
            {
                // A new object is built on every read, so changing its Type does nothing until the
                // object is assigned back through the setter.
                ParaListStyle style = new ParaListStyle();
                style.Type = SelectionBullet ? ParaListStyle.ListType.Bullet : ParaListStyle.ListType.None;
                return style;
            }
            set
            {
                // Null and ListType.None both clear the bullet, and any other Type sets it.
                SelectionBullet = value != null && value.Type != ParaListStyle.ListType.None;
            }
        }

        /// <summary>
        /// Находит текст и выделяет найденное, как RichTextBox в Windows.
        /// </summary>
        public new int Find(string str, int start, RichTextBoxFinds options)
        {
            // Hidden with new like SelectionAlignment, so a call through a RichTextBox reference
            // gets the base Find.
            int index = base.Find(str, start, options);
            if (index != -1)
            {
                // The selection is as long as the search string, so finding "abc" at index 5
                // selects characters 5 to 7; on -1 the current selection is left as it was.
                Select(index, str.Length);
            }
            return index;
        }
    }

    /// <summary>
    /// Панель над текстом редактора документов
    /// </summary>
    public class SysRTBPanel : UserControl
    {
        public Form ER;
        public HelpProvider hlp;
        public string Link = "";
        public SysRichTextBoxEvd RTB;
        public string TypeOfClass = "";
    }
}
