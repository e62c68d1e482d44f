using System;
using System.Collections.Generic;

/// <summary>
/// Finite version of a stack. We throw away the bottom of the stack once the size of 10 is reached.
/// </summary>
namespace SolvaRel.Common.Scripts
{
    [Serializable]
    public class FiniteStack<T> : LinkedList<T>
    {
        /// <summary>
        /// Maximum number of items kept; pushing an eleventh item drops the oldest.
        /// </summary>
        private const int Size = 10;

        /// <summary>
        /// Allow us to peek at the last element in a stack
        /// </summary>
        public T Peek()
        {
            // On an empty stack Last is null, so this throws NullReferenceException, whereas Pop
            // returns default.
            return Last.Value;
        }

        /// <summary>
        /// Allows us to pop the top of the stack
        /// </summary>
        public T Pop()
        {
            LinkedListNode<T> lastNode = Last;

            if (lastNode != null)
            {
                RemoveLast();
                return lastNode.Value;
            }
            // An empty stack gives default(T), which looks the same as a stored null or zero.
            return default(T);
        }

        /// <summary>
        /// Add to the head of the stack
        /// </summary>
        public void Push(T value) // We want to push an item onto the stack
        {
            // Create a new object which returns an instance of the Node class
            LinkedListNode<T> node = new LinkedListNode<T>(value);
            // Add the newly created stack node object to the last value of the linked list
            AddLast(node);
            // If our stack is larger than 10, throw away the bottom of the stack
            if (Count > Size)
            {
                // The first node is the oldest push, so only the ten most recent items are kept.
                RemoveFirst();
            }
        }
    }
}
