/*
 * Shows hint text in an empty TextBox by drawing it over the control after its own WM_PAINT
 * handling; changing either hint property triggers a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlreMex {
    public class ExTextBox : TextBox {
        string placeholder = String.Empty;
        [DefaultValue("")]
        public string Placeholder {
            get { return placeholder; }
            set {
                placeholder = value;
                // Invalidate queues a repaint so a changed hint appears without waiting for other
                // input.
                this.Invalidate();
            }
        }

        Color placeholderColor = SystemColors.GrayText;
        public Color PlaceholderColor {
            get { return placeholderColor; }
            set {
                placeholderColor = value;
                this.Invalidate();
            }
        }

        protected override void WndProc(ref Message m) {
            // The base handler paints first, so the hint drawn afterwards ends up on top.
            base.WndProc(ref m);

            //WM_PAINT 15
            if (m.Msg == 15)
                if (String.IsNullOrEmpty(this.Text) && !String.IsNullOrEmpty(Placeholder))
                    using (Graphics g = this.CreateGraphics())
                        TextRenderer.DrawText(g, Placeholder, this.Font, this.ClientRectangle, PlaceholderColor, this.BackColor, TextFormatFlags.Default);
        }

        /// <summary>
        /// The designer saves the color only when it differs from GrayText, and its Reset command
        /// calls ResetPlaceholderColor.
        /// </summary>
        private bool ShouldSerializePlaceholderColor() {
            return PlaceholderColor != SystemColors.GrayText;
        }

        private void ResetPlaceholderColor() {
            PlaceholderColor = SystemColors.GrayText;
        }
    }
}
