/*
 * A popup that lists the questions of one questionnaire, collects a rating for each, and returns
 * the answers to whoever opened it. The constructor builds one rating model per question and binds
 * the list to the layout. Save and close both read that same bound list back. Each returns an
 * EvaluationPageResult through Dismiss: save sends the ratings, and close marks every question as
 * declined.
 */
namespace Zenmelio.Views.Pages
{
    using Zenmelio.Models;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.CommunityToolkit.Extensions;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EvaluationPage : Xamarin.CommunityToolkit.UI.Views.Popup
    {
        /// <summary>
        /// Kept so both dismiss paths can copy SessionReview into their result.
        /// </summary>
        private QuestionnaireDto Evaluation;

        public EvaluationPage(QuestionnaireDto evaluation)
        {
            InitializeComponent();
            Evaluation = evaluation;
            if (evaluation.SessionReview)
            {
                evaluationName.Text = "ΣΥΝΕΔΡΙΑ " + evaluation.SessionDate.Value.ToString("dd.MM.yyyy");
            }
            else
            {
                evaluationName.Text = "MAZI ΓΙΝΟΜΑΣΤΕ ΚΑΛΥΤΕΡΟΙ";
            }

            // Every model starts at rating 0, which SaveEvaluation treats as unanswered.
            var items = new List<EvaluationModel>();
            foreach (var question in evaluation.Questions)
            {
                items.Add(new EvaluationModel()
                {
                    QuestionnaireId = evaluation.Id,
                    QuestionId = question.Id,
                    Question = question.Question,
                    RatingValue = 0
                });
            }

            BindableLayout.SetItemsSource(questionsList, items);
        }

        private async void SaveEvaluation(object sender, EventArgs e)
        {
            // The cast relies on the list the constructor bound to questionsList.
            var items = BindableLayout.GetItemsSource(questionsList) as List<EvaluationModel>;
            // If there are no questions, Any is false and saving goes ahead with an empty list.
            if (items.Any(a => a.RatingValue == 0))
            {
                await Application.Current.MainPage.DisplayAlert("ZenmeLio", "Δεν έχετε απαντήσει στην ερώτηση", "OK");
                return;
            }

            // Every model carries the constructor's questionnaire Id, so grouping gives one
            // Questionnaire, or none when there were no questions.
            var questionnaires = items.GroupBy(g => g.QuestionnaireId).Select(s => new Questionnaire() { Id = s.Key, Questions = s.Select(q => new Question() { DoesNotConsent = false, Answer = q.RatingValue, Id = q.QuestionId }).ToList() }).ToList();

            var display = DeviceDisplay.MainDisplayInfo;

            // Pixels are divided by density to get device-independent units. For example,
            // 1080x2340 at density 3 gives 360x720 after the 30-unit height cut.
            var page = new SuccessPage()
            {
                Size = new Size (display.Width / display.Density, (display.Height / display.Density) - 30),
            };

            // The result below is dismissed only after this awaited success popup task completes.
            await Application.Current.MainPage.Navigation.ShowPopupAsync(page);

            Dismiss(new EvaluationPageResult {
                DoesNotConsent = false,
                Questionnaire = questionnaires,
                SessionReview = Evaluation.SessionReview
            });
        }

        private void CloseEvaluation(object sender, EventArgs e)
        {
            var items = BindableLayout.GetItemsSource(questionsList) as List<EvaluationModel>;
            // Declining keeps each question Id but sets Answer to null and DoesNotConsent to true,
            // with no rating check.
            var questionnaires = items.GroupBy(g => g.QuestionnaireId).Select(s => new Questionnaire() { Id = s.Key, Questions = s.Select(q => new Question() { DoesNotConsent = true, Answer = null, Id = q.QuestionId }).ToList() }).ToList();
            Dismiss(new EvaluationPageResult
            {
                DoesNotConsent = true,
                Questionnaire = questionnaires,
                SessionReview = Evaluation.SessionReview
            });
        }
    }
}
