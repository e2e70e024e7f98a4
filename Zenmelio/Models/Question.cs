/*
 * Carries one answered question: its id, optional answer and consent flag.
 */
namespace Zenmelio.Models
{
    public class Question
    {
        public long Id { get; set; }

        public int? Answer { get; set; }

        public bool DoesNotConsent { get; set; }
    }
}
