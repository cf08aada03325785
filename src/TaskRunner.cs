/*
 * Keeps the TaskScheduler passed to its constructor in a read-only field; the parameterless
 * constructor passes the result of GetTaskScheduler, which returns null.
 */
using System;
using System.Threading.Tasks;

class TaskRunner
{
    readonly TaskScheduler task_scheduler;
    TaskState state;
    ErrorHandler error;

    private static TaskScheduler GetTaskScheduler()
    {
        return null;
    }

    public void OnStateChanged(TaskState value)
    {
    }

    public void SetState(TaskState value)
    {
    }

    public event ErrorHandler Error
    {
        add { }
        remove { }
    }

    /// <summary>
    /// Chaining keeps the field assignment in one place.
    /// </summary>
    public TaskRunner()
        : this(GetTaskScheduler())
    {
    }

    public TaskRunner(TaskScheduler task_scheduler)
    {
        // The field is read-only, so the scheduler is fixed for the runner's lifetime.
        this.task_scheduler = task_scheduler;
    }

    public void Enqueue(Action action)
    {
    }

    void BackgroundProc(object arg)
    {
    }

    void ThreadProc()
    {
    }

    void OnError(Exception e)
    {
    }

    void RunOnScheduler(Action action)
    {
    }
}
