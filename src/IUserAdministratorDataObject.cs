/*
 * Contract for a data object whose name can be read and changed.
 */
namespace UserAdministrator2
{
  interface IUserAdministratorDataObject
  {
    string Name { get; set; }
  }
}
