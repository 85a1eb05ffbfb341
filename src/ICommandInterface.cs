/*
 * Contract for an undoable command that reports the object it changed.
 */
namespace UserAdministrator2
{
  interface ICommandInterface
  {
    void Execute();

    bool Executed { get; }

    object UpdateDataObject { get; }

    bool CanUndo { get; }

    void Undo();
  }
}
