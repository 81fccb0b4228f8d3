/*
 * Hosts a rich-text editing form tied to a DocumentsPanelTh. The constructor stores the panel,
 * Save copies the editor's RTF into its Rtf property and closes, and Cancel closes without
 * copying. The editor content can also be saved as an RTF file with a .doc extension and opened,
 * or printed page by page: the print click opens a StringReader, the PrintPage handler drains it,
 * and the click then closes it. Three zoom buttons share one routine that scales ZoomFactor by
 * 1.07 or resets it. A separate public method strips marker sequences from a string and, when any
 * were present, puts the result on the clipboard as RTF.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelreTo {
    /// <summary>
    /// Форма для редактирования текстового документа.
    /// </summary>
    public class Document : Form {
        private System.ComponentModel.IContainer components;
        private StatusStrip statusStrip1;
        public SysRichTextBoxEvd richTextBoxEvd1;
        private ToolStripButton bSave;
        private ToolStripButton bDelete;
        private ToolStripButton bCancel;
        public ToolStrip toolStrip2;
        public SysRTBPanel rtbPanel1;
        public ToolStrip tSMenu2;
        private ToolStripButton bMSWord1;
        private ToolStripButton bPrint1;
        public SysRichTextBoxEvd sysRichTextBoxEvd1;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tBFontUp;
        private ToolStripButton tBFont;
        private ToolStripButton tBFontDown;
        public SysRTBPanel sysRTBPanel1;
        /// <summary>
        /// Panel that receives the edited RTF; Save dereferences it, so it must be non-null by the
        /// time Save is clicked.
        /// </summary>
        private DocumentsPanelTh UCF;
        /// <summary>
        /// Reset to 1 when printing starts and raised by one for each page that follows.
        /// </summary>
        private uint m_PrintPageNumber;
        /// <summary>
        /// Reader over the editor's plain text, created in bPrint1_Click and shared across
        /// PrintPage calls, so each page resumes where the previous one stopped.
        /// </summary>
        private StringReader m_myReader;
        /// <summary>
        /// Captured once when printing starts, so every page uses the same font.
        /// </summary>
        private Font printFont;

        /// <summary> 
        /// Конструктор
        /// </summary>
        public Document(DocumentsPanelTh pUCF) {
            InitializeComponent();
            UCF = pUCF;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor is added first, and WinForms docks later-added controls first, so the strips
        /// and the panel claim their edges before the editor fills what remains.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Document));
            var paraListStyle1 = new SysRichTextBoxEvd.ParaListStyle();
            statusStrip1 = new StatusStrip();
            toolStrip2 = new ToolStrip();
            bSave = new ToolStripButton();
            bDelete = new ToolStripButton();
            bCancel = new ToolStripButton();
            tSMenu2 = new ToolStrip();
            bMSWord1 = new ToolStripButton();
            bPrint1 = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tBFontUp = new ToolStripButton();
            tBFont = new ToolStripButton();
            tBFontDown = new ToolStripButton();
            printDialog1 = new PrintDialog();
            printDocument1 = new PrintDocument();
            sysRichTextBoxEvd1 = new SysRichTextBoxEvd();
            sysRTBPanel1 = new SysRTBPanel();
            toolStrip2.SuspendLayout();
            tSMenu2.SuspendLayout();
            SuspendLayout();
            // statusStrip1
            statusStrip1.Location = new Point(0, 467);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(845, 22);
            statusStrip1.TabIndex = 0;
            statusStrip1.Text = "statusStrip1";
            // toolStrip2
            toolStrip2.Items.AddRange(new ToolStripItem[] {
                bSave,
                bDelete,
                bCancel});
            toolStrip2.Location = new Point(0, 0);
            toolStrip2.Name = "toolStrip2";
            toolStrip2.Size = new Size(845, 25);
            toolStrip2.TabIndex = 4;
            toolStrip2.Text = "ToolStrip";
            // bSave
            bSave.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
            bSave.Image = Properties.Resources.saveHS;
            bSave.ImageTransparentColor = Color.Magenta;
            bSave.Name = "bSave";
            bSave.Size = new Size(60, 22);
            bSave.Text = "Save";
            bSave.Click += bSave_Click;
            // bDelete
            bDelete.Enabled = false;
            bDelete.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
            bDelete.Image = Properties.Resources.DeleteHS;
            bDelete.ImageTransparentColor = Color.Magenta;
            bDelete.Name = "bDelete";
            bDelete.Size = new Size(70, 22);
            bDelete.Text = "Delete";
            // bCancel
            bCancel.Font = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
            bCancel.Image = Properties.Resources.cancel;
            bCancel.ImageTransparentColor = Color.Magenta;
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(70, 22);
            bCancel.Text = "Cancel";
            bCancel.Click += bCancel_Click;
            // tSMenu2
            tSMenu2.AutoSize = false;
            tSMenu2.Items.AddRange(new ToolStripItem[] {
                bMSWord1,
                bPrint1,
                toolStripSeparator1,
                tBFontUp,
                tBFont,
                tBFontDown});
            tSMenu2.Location = new Point(0, 52);
            tSMenu2.MaximumSize = new Size(0, 150);
            tSMenu2.Name = "tSMenu2";
            tSMenu2.RenderMode = ToolStripRenderMode.Professional;
            tSMenu2.Size = new Size(845, 68);
            tSMenu2.Stretch = true;
            tSMenu2.TabIndex = 9;
            // bMSWord1
            bMSWord1.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            bMSWord1.Image = (Image)resources.GetObject("bMSWord1.Image");
            bMSWord1.ImageScaling = ToolStripItemImageScaling.None;
            bMSWord1.ImageTransparentColor = Color.Magenta;
            bMSWord1.Name = "bMSWord1";
            bMSWord1.Size = new Size(113, 65);
            bMSWord1.Text = "MS Word";
            bMSWord1.Click += bMSWord1_Click;
            // bPrint1
            bPrint1.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            bPrint1.Image = (Image)resources.GetObject("bPrint1.Image");
            bPrint1.ImageScaling = ToolStripItemImageScaling.None;
            bPrint1.ImageTransparentColor = Color.Magenta;
            bPrint1.Name = "bPrint1";
            bPrint1.Size = new Size(102, 65);
            bPrint1.Text = "Печать";
            bPrint1.Click += bPrint1_Click;
            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 68);
            // tBFontUp
            tBFontUp.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            tBFontUp.Image = (Image)resources.GetObject("tBFontUp.Image");
            tBFontUp.ImageScaling = ToolStripItemImageScaling.None;
            tBFontUp.ImageTransparentColor = Color.Magenta;
            tBFontUp.Name = "tBFontUp";
            tBFontUp.Size = new Size(68, 65);
            tBFontUp.ToolTipText = "Увеличить шрифт";
            tBFontUp.Click += tBFontUp_Click;
            // tBFont
            tBFont.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            tBFont.Image = (Image)resources.GetObject("tBFont.Image");
            tBFont.ImageScaling = ToolStripItemImageScaling.None;
            tBFont.ImageTransparentColor = Color.Magenta;
            tBFont.Name = "tBFont";
            tBFont.Size = new Size(80, 65);
            tBFont.Text = " ";
            tBFont.ToolTipText = "Уменьшить шрифт";
            tBFont.Click += tBFont_Click;
            // tBFontDown
            tBFontDown.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            tBFontDown.Image = (Image)resources.GetObject("tBFontDown.Image");
            tBFontDown.ImageScaling = ToolStripItemImageScaling.None;
            tBFontDown.ImageTransparentColor = Color.Magenta;
            tBFontDown.Name = "tBFontDown";
            tBFontDown.Size = new Size(64, 65);
            tBFontDown.Text = " ";
            tBFontDown.ToolTipText = "Уменьшить шрифт";
            tBFontDown.Click += tBFontDown_Click;
            // printDocument1
            printDocument1.PrintPage += printDocument1_PrintPage;
            // printDialog1
            printDialog1.Document = printDocument1;
            printDialog1.UseEXDialog = true;
            // sysRichTextBoxEvd1
            sysRichTextBoxEvd1.Dock = DockStyle.Fill;
            sysRichTextBoxEvd1.Location = new Point(0, 120);
            sysRichTextBoxEvd1.Name = "sysRichTextBoxEvd1";
            sysRichTextBoxEvd1.SelectionAlignment = TextAlign.Left;
            paraListStyle1.BulletCharCode = 0;
            paraListStyle1.NumberingStart = 0;
            paraListStyle1.Style = SysRichTextBoxEvd.ParaListStyle.ListStyle.NumberAndParenthesis;
            paraListStyle1.Type = SysRichTextBoxEvd.ParaListStyle.ListType.None;
            sysRichTextBoxEvd1.SelectionListType = paraListStyle1;
            sysRichTextBoxEvd1.Size = new Size(845, 347);
            sysRichTextBoxEvd1.TabIndex = 10;
            sysRichTextBoxEvd1.Text = "";
            // sysRTBPanel1
            sysRTBPanel1.Dock = DockStyle.Top;
            sysRTBPanel1.ER = this;
            sysRTBPanel1.hlp = null;
            sysRTBPanel1.Link = "";
            sysRTBPanel1.Location = new Point(0, 25);
            sysRTBPanel1.Name = "sysRTBPanel1";
            sysRTBPanel1.RTB = sysRichTextBoxEvd1;
            sysRTBPanel1.Size = new Size(845, 27);
            sysRTBPanel1.TabIndex = 5;
            sysRTBPanel1.TypeOfClass = "EditorRed";
            // Document
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(845, 489);
            Controls.Add(sysRichTextBoxEvd1);
            Controls.Add(tSMenu2);
            Controls.Add(sysRTBPanel1);
            Controls.Add(toolStrip2);
            Controls.Add(statusStrip1);
            Name = "Document";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Document";
            toolStrip2.ResumeLayout(false);
            toolStrip2.PerformLayout();
            tSMenu2.ResumeLayout(false);
            tSMenu2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Looks for any of the markers $^^, $$^, @^^ or @@^ and deletes them all, then copies the
        /// rest character by character, dropping each &amp;&amp;&amp;...&amp;&amp;# block and each
        /// ** with the digits right after it. Only if a marker or block was found is the result put
        /// on the clipboard; otherwise the clipboard is untouched. Example: "a**12b" yields "ab".
        /// </summary>
        public void clipboard_Symbol1(string rtf) {
            bool SS = false;
            string text = "";
            StringBuilder sb = new StringBuilder(rtf);
            // This pass only decides whether a marker exists and stops at the first one found.
            for (int i = 0; i < sb.Length; i++) {
                char ch = sb[i];
                if (ch.ToString() == "$") {
                    char ch1 = sb[i + 1];
                    if (ch1.ToString() == "^") {
                        char ch2 = sb[i + 2];
                        if (ch2.ToString() == "^") {
                            SS = true;
                            break;
                        }
                    }
                }
                ch = sb[i];
                if (ch.ToString() == "$") {
                    char ch1 = sb[i + 1];
                    if (ch1.ToString() == "$") {
                        char ch2 = sb[i + 2];
                        if (ch2.ToString() == "^") {
                            SS = true;
                            break;
                        }
                    }
                }
                ch = sb[i];
                if (ch.ToString() == "@") {
                    char ch1 = sb[i + 1];
                    if (ch1.ToString() == "^") {
                        char ch2 = sb[i + 2];
                        if (ch2.ToString() == "^") {
                            SS = true;
                            break;
                        }
                    }
                }
                ch = sb[i];
                if (ch.ToString() == "@") {
                    char ch1 = sb[i + 1];
                    if (ch1.ToString() == "@") {
                        char ch2 = sb[i + 2];
                        if (ch2.ToString() == "^") {
                            SS = true;
                            break;
                        }
                    }
                }
            }
            // Markers are removed before the second pass, so their characters never reach text.
            sb.Replace("$^^", "");
            sb.Replace("$$^", "");
            sb.Replace("@^^", "");
            sb.Replace("@@^", "");
            for (int i = 0; i < sb.Length; i++) {
                char ch = sb[i];
                if (ch.ToString() == "&") {
                    char ch1 = sb[i + 1];
                    if (ch1.ToString() == "&") {
                        char ch2 = sb[i + 2];
                        if (ch2.ToString() == "&" && sb.ToString().IndexOf("&&#", i + 3) != -1) {
                            SS = true;
                            // Skips past "&&&" and then everything up to and including the closing
                            // "&&#"; without a closing marker "&&&" stays as plain text.
                            i = i + 3;
                            while (true) {
                                ch = sb[i];
                                if (ch.ToString() == "&") {
                                    ch1 = sb[i + 1];
                                    if (ch1.ToString() == "&") {
                                        ch2 = sb[i + 2];
                                        if (ch2.ToString() == "#") {
                                            i = i + 3;
                                            break;
                                        }
                                    }
                                }
                                i++;
                            }
                        }
                    }
                }
                // After a skipped &&& block, i points just past &&#, so that character is still
                // checked for ** and then appended.
                ch = sb[i];
                if (ch.ToString() == "*") {
                    char ch1 = sb[i + 1];
                    if (ch1.ToString() == "*") {
                        SS = true;
                        i = i + 2;
                        int iii;
                        while (true) {
                            string re = "";
                            ch = sb[i];
                            re = ch.ToString();
                            // Each character is parsed alone, so digits are consumed one at a
                            // time; the first non-digit ends the run and is appended below.
                            bool res = int.TryParse(re, out iii);
                            if (res == false)
                                break;
                            i++;
                        }
                    }
                }
                text = text + sb[i].ToString();
            }
            // The text is loaded as the temporary editor's Rtf and read back, and that value goes
            // on the clipboard in RTF format.
            if (SS) {
                SysRichTextBoxEvd r = new SysRichTextBoxEvd();
                r.Rtf = text;
                r.SelectAll();
                Clipboard.SetData(DataFormats.Rtf, r.Rtf);
                r.Dispose();
            }
        }

        /// <summary>
        /// Saves the editor content as RTF to the chosen path, then starts a process on that file
        /// name so it opens in its associated program; a cancelled dialog does nothing.
        /// </summary>
        private void bMSWord1_Click(object sender, EventArgs e) {
            var fileDialog = new SaveFileDialog();
            var result = fileDialog.ShowDialog();
            if (result == DialogResult.OK) {
                // The chosen file name gets ".doc" unless it has it, so "report" becomes
                // "report.doc"; the content is RTF, not a binary Word file.
                string fileName = fileDialog.FileName;
                if (!fileName.EndsWith(".doc", StringComparison.OrdinalIgnoreCase)) {
                    fileName += ".doc";
                }
                sysRichTextBoxEvd1.SaveFile(fileName, RichTextBoxStreamType.RichText);
                var process = new System.Diagnostics.Process();
                process.StartInfo.FileName = fileName;
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                process.Start();
            }
        }

        /// <summary>
        /// Prepares the state PrintPage reads. Margins are 100 left and 50 elsewhere, in hundredths
        /// of an inch. Print() raises PrintPage for every page before returning, so the reader can
        /// be closed right after; a cancelled dialog also closes it.
        /// </summary>
        private void bPrint1_Click(object sender, EventArgs e) {
            printFont = sysRichTextBoxEvd1.Font;
            m_PrintPageNumber = 1;

            m_myReader = new StringReader(sysRichTextBoxEvd1.Text);
            Margins margins = new Margins(100, 50, 50, 50);
            printDocument1.DefaultPageSettings.Margins = margins;
            if (printDialog1.ShowDialog() == DialogResult.OK) {
                printDocument1.Print();
            }
            m_myReader.Close();
        }

        /// <summary>
        /// Prints the lines read from m_myReader with printFont inside the margins, as many as fit
        /// on the page; the rest go on the next page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e) {
            float lineHeight = printFont.GetHeight(e.Graphics);
            // Only whole lines count: a margin height of 1000 and a line height of 18 give 55
            // lines.
            int linesPerPage = (int)(e.MarginBounds.Height / lineHeight);
            float y = e.MarginBounds.Top;
            string line = null;
            for (int count = 0; count < linesPerPage && (line = m_myReader.ReadLine()) != null; count++) {
                e.Graphics.DrawString(line, printFont, Brushes.Black, e.MarginBounds.Left, y, new StringFormat());
                y += lineHeight;
            }
            // Another page is requested only if the loop stopped at the line limit rather than at
            // the end of the text, and text is still left to read.
            e.HasMorePages = line != null && m_myReader.Peek() != -1;
            if (e.HasMorePages) {
                m_PrintPageNumber++;
            }
        }

        /// <summary>
        /// Hands the edited RTF back to the owning panel before closing; Cancel only closes, so
        /// nothing is written back.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e) {
            UCF.Rtf = sysRichTextBoxEvd1.Rtf;
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// 0 divides the zoom by 1.07, 1 multiplies it, 2 resets it to 1, and any other value does
        /// nothing. The bounds keep ZoomFactor strictly between 1/64 and 64, the range RichTextBox
        /// accepts; for example, 1.0 becomes 1.07, then about 1.145.
        /// </summary>
        private void FonrDoc(short i) {
            switch (i) {
                case 0: // уменьшение шрифта
                    float f = sysRichTextBoxEvd1.ZoomFactor;
                    if (f / 1.07f > 0.015625) {
                        sysRichTextBoxEvd1.ZoomFactor = f / 1.07f;
                    }
                    break;
                case 1: // увеличение шрифта
                    float ff = sysRichTextBoxEvd1.ZoomFactor;
                    if (ff * 1.07f < 64) {
                        sysRichTextBoxEvd1.ZoomFactor = ff * 1.07f;
                    }
                    break;
                case 2: // стандарт масштаб
                    float fff = sysRichTextBoxEvd1.ZoomFactor;
                    if (fff * 1.07f < 64) {
                        sysRichTextBoxEvd1.ZoomFactor = 1;
                    }
                    break;
            }
        }

        private void tBFontUp_Click(object sender, EventArgs e) {
            FonrDoc(1);
        }

        private void tBFont_Click(object sender, EventArgs e) {
            FonrDoc(2);
        }

        private void tBFontDown_Click(object sender, EventArgs e) {
            FonrDoc(0);
        }
    }
}
