/*
 * Declares ImportExport, which has only an empty constructor.
 */
using System.Windows.Forms;

namespace UserAdministrator2
{
	class ImportExport
	{
		public ImportExport()
		{
		}
	}
}
