/*
 * Plain data holder pairing a questionnaire question with its integer rating.
 */
namespace Zenmelio.Models
{
    public class EvaluationModel
    {
        public long QuestionnaireId { get; set; }
        public long QuestionId { get; set; }
        public string Question { get; set; }
        public int RatingValue { get; set; }
    }
}
