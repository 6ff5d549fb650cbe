using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelnoRa.Tests
{
    public class QuestionTests
    {
        [Fact]
        public void QcmButtonWritesTheQuestionOnTheSlide()
        {
            EzPresentation presentation = AddIn.NewPresentation();
            Dialogs.Answer<QuestionQCMForm>(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_label").Text = "Which colour?";
                Dialogs.Click(form, "bt_validate");
            });

            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);

            Question question = Assert.Single(presentation.Questions);
            Assert.Equal("Which colour?", question.Label);
            string text = string.Join("\r", AddIn.Texts(AddIn.Slide));
            Assert.Contains("Which colour?", text);
            Assert.Contains(question.Answers()[0].Label, text);
            Assert.Equal(1, AddIn.Ribbon.QuestionDropdown_GetItemCount(AddIn.Control));
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
