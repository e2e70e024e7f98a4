/*
 * Entity holding a gym's name and phone, keyed by the inherited PK.
 */
namespace Zenmelio.Models
{
    public class Gym : BaseModel
    {
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
