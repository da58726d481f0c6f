namespace LORRIVEX.Framework.Tasks
{
    /// <summary>
    /// A task in a task list.
    /// </summary>
    public interface ITask
    {
        int TaskId { get; }

        bool Configurable { get; }
    }
}
