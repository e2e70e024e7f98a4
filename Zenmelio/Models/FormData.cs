/*
 * Plain data holder for a person's registration details and the gym they belong to. It has no
 * persistence or serialization attributes of its own.
 */
using System;

namespace Zenmelio.Models
{
    public class FormData
    {
        public int GymId { get; set; }
        public string GymName { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string FatherName { get; set; }
        public string Profession { get; set; }
        public string Region { get; set; }
        public string Address { get; set; }
        public DateTime BirthDate { get; set; }
        public int Gender { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
    }
}
