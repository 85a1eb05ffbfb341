/*
 * Renames a data object and keeps the name it replaced, so Undo can restore it. CanUndo always
 * reports true.
 */
namespace UserAdministrator2
{
  class NameChangeCommand : ICommandInterface
  {
    private IUserAdministratorDataObject dataObject;
    private string newName;
    private string previousName;

    public NameChangeCommand(IUserAdministratorDataObject dataObject, string name)
    {
      this.dataObject = dataObject;
      this.newName = name;
    }

    public void Execute()
    {
      previousName = dataObject.Name;
      dataObject.Name = newName;
    }

    public bool Executed
    {
      // This is true only once Execute has captured a non-null previous name.
      get { return previousName != null; }
    }

    public object UpdateDataObject
    {
      get { return dataObject; }
    }

    public bool CanUndo
    {
      get { return true; }
    }

    public void Undo()
    {
      dataObject.Name = previousName;
    }
  }
}
