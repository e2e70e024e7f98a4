/*
 * Groups the answered questions sent back for one questionnaire id.
 */
using System.Collections.Generic;

namespace Zenmelio.Models
{
    public class Questionnaire
    {
        public long Id { get; set; }
        
        public List<Question> Questions { get; set; }
    }
}
