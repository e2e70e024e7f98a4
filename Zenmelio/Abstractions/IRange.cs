/*
 * Generic contract with settable start, end, min and max values of one type.
 */
namespace Zenmelio.Abstractions
{
    public interface IRange<T>
    {
        T Start { get; set; }
        T End { get; set; }

        T Min { get; set; }
        T Max { get; set; }
    }
}
