/*
 * Contract for a named view that can place its initial focus.
 */
namespace UserAdministrator2
{
  interface IDataView
  {
    string ViewName { get; }

    void SetInitialFocus();
  }
}
