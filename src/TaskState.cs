/*
 * The state a TaskRunner reports and the handler of its Error event. The runner is not in use, so
 * its states are not known.
 */
using System;

enum TaskState
{
}

delegate void ErrorHandler(Exception e);
