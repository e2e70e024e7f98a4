/*
 * Describes a question to show: its id, text and answer scale.
 */
namespace Zenmelio.Models
{
    public class QuestionDto
    {
        public long Id { get; set; }

        public string Question { get; set; }

        public int AnswerScale { get; set; }
    }
}
