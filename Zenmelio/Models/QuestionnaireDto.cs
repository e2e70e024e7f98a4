/*
 * Describes a questionnaire to present, with its code, title, optional session date, review flag
 * and question descriptions.
 */
using System;
using System.Collections.Generic;

namespace Zenmelio.Models
{
    public class QuestionnaireDto
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Title { get; set; }

        public DateTime? SessionDate { get; set; }

        public bool SessionReview { get; set; }

        public List<QuestionDto> Questions { get; set; }
    }
}
