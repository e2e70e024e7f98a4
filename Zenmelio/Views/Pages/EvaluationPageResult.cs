/*
 * Holds an evaluation page's outcome: a consent-refusal flag, a session-review flag and a
 * questionnaire list.
 */
using System.Collections.Generic;
using Zenmelio.Models;

namespace Zenmelio.Views.Pages
{
    public class EvaluationPageResult
    {
        public bool DoesNotConsent { get; set; }
        public bool SessionReview { get; set; }
        public List<Questionnaire> Questionnaire { get; set; }
    }
}
