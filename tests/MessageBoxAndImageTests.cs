/*
 * Shows the add-in's message box as a modal dialog and answers it with keys or its close button,
 * checking the DialogResult each answer gives. Also checks two image helpers: resizing to an exact
 * size and encoding as a PNG data URI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class MessageBoxAndImageTests
    {
        /// <summary>
        /// Each call builds a fresh box, checks the title and message labels once the box is the
        /// active form, applies the answer, waits for the box to close and returns its
        /// DialogResult.
        /// </summary>
        private static DialogResult Answer(Action<AlreMex.YdMessageBox> answer)
        {
            AlreMex.YdMessageBox box = Ui.Run(() => new AlreMex.YdMessageBox());
            Ui.Run(() => { box.SetTitle("导出"); box.SetMessage("确定导出文档？"); });
            Ui.Post(() => box.ShowDialog());
            Assert.True(Ui.WaitFor(() => box.Visible && Form.ActiveForm == box));
            Assert.Equal("导出", Ui.Find<Label>(box, "YdMbTitle").Text);
            Assert.Equal("确定导出文档？", Ui.Find<Label>(box, "YdMbMessage").Text);
            Ui.Run(() => answer(box));
            Assert.True(Ui.WaitFor(() => !box.Visible));
            return Ui.Run(() => box.DialogResult);
        }

        [Fact]
        public void TheMessageBoxAnswersItsKeys()
        {
            // Enter alone gives OK, so OK starts focused; Right moves the focus to Cancel and Left
            // moves it back to OK.
            Assert.Equal(DialogResult.OK, Answer(box => SendKeys.SendWait("{ENTER}")));
            Assert.Equal(DialogResult.Cancel, Answer(box => SendKeys.SendWait("{RIGHT}{ENTER}")));
            Assert.Equal(DialogResult.OK, Answer(box => SendKeys.SendWait("{RIGHT}{LEFT}{ENTER}")));
            // Both the close button and Escape give Abort, not Cancel.
            Assert.Equal(DialogResult.Abort, Answer(box => Ui.Find<Button>(box, "YdMbClose").PerformClick()));
            // Mono's SendKeys delivers no Escape under X11, so the key comes in as the form receives it.
            Assert.Equal(DialogResult.Abort, Answer(box => Ui.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Escape))));
        }
    
        [Fact]
        public void ResizeImageGivesExactlyTheAskedSize()
        {
            // Going from 40×10 to 7×23 changes the aspect ratio, so the result must have exactly
            // the asked size, not a size fitted to the source.
            using (Bitmap source = new Bitmap(40, 10))
            using (Image resized = AlreMex.Utility.ResizeImage(source, new Size(7, 23)))
            {
                Assert.Equal(new Size(7, 23), resized.Size);
            }
        }

        [Fact]
        public void ImageToBase64GivesAPngDataUriOfTheSamePicture()
        {
            byte[] png;
            using (Bitmap source = new Bitmap(12, 5))
            using (MemoryStream ms = new MemoryStream())
            {
                source.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            string uri = AlreMex.Utility.ImageToBase64(Image.FromStream(new MemoryStream(png)));

            // Decoding the part after the prefix must give an image with the source's size of
            // 12×5.
            Assert.StartsWith("data:image/png;base64,", uri);
            using (Image decoded = Image.FromStream(new MemoryStream(Convert.FromBase64String(uri.Substring("data:image/png;base64,".Length)))))
            {
                Assert.Equal(new Size(12, 5), decoded.Size);
            }
        }
    }
}
