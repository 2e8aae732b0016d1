using MelneDor;
using Xunit;

namespace MelneDor.Tests
{
    public class Form1Tests
    {
        static Form1Tests()
        {
            // Once for the whole run, as Program.Main does before its window.
            ApplicationConfiguration.Initialize();
        }

        private static Form1 Open()
        {
            Form1 form = new();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void OpensShowingTheFrameInNormalForm()
        {
            using Form1 form = Open();
            Assert.Equal("Normal", form.Controls["cboDisplay"].Text);
            Assert.Equal("ÿÿÿÿÿÀ|ID=SAE J2799|VN=01.10|TV=0180.0|RT=H70|FC=Dyna|MP=000.0|MT=020.0|–Á", form.Controls["txtMessage"].Text);
        }
    }
}
