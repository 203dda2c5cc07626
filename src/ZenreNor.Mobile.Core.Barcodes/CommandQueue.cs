using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// Runs commands one at a time, in the order they were queued: a command starts only once the one before it was
    /// reported done with <see cref="CompletedCommand"/> (a bluetooth device handles one operation at a time).
    /// </summary>
    public sealed class CommandQueue
    {
        private readonly Queue<Action> _commands = new Queue<Action>();
        private bool _commandRunning;

        /// <summary>
        /// Queues the command; it runs at once when no other command is running.
        /// </summary>
        /// <param name="command">The command to run.</param>
        public void Enqueue(Action command)
        {
            lock (_commands)
            {
                _commands.Enqueue(command);
            }

            RunNextCommand();
        }

        /// <summary>
        /// Reports the running command done and starts the next queued one.
        /// </summary>
        public void CompletedCommand()
        {
            lock (_commands)
            {
                _commandRunning = false;
            }

            RunNextCommand();
        }

        private void RunNextCommand()
        {
            Action command;
            lock (_commands)
            {
                if (_commandRunning || _commands.Count == 0)
                {
                    return;
                }

                _commandRunning = true;
                command = _commands.Dequeue();
            }

            command();
        }
    }
}
