/*
 * Contract for stored rows: a long key that EntityManager reads and may assign.
 */
namespace Talrira.XForms.Database
{
	public interface IEntity
	{
		long PK { get; set; }

		string ToString();
	}
}
