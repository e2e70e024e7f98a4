/*
 * Serializable entity describing a file by an integer type, a string date range and a path.
 */
namespace Zenmelio.Models
{
    [System.Serializable]
    public class File : BaseModel
    {
        public int Type { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public string FilePath { get; set; }
    }
}
