/*
 * Fixed-capacity ring buffer whose Push, Pop, Read and Clear each run under one shared lock. Push
 * advances _head and writes there; once the buffer is full it also advances _tail. Pop takes the
 * item at _tail, while Read copies the whole array in order starting at _tail.
 */
using System;

namespace Selmetra.PQSetup.Models
{
    /// <summary>
    /// Fixed-size ring buffer that overwrites the oldest value when full.
    /// </summary>
    internal class CircularBuffer<T>
    {
        T[] _buffer;

        int _head;
        int _tail;
        int _length;

        int _bufferSize;

        object _lock = new object();

        public CircularBuffer(int bufferSize)
        {
            _buffer = new T[bufferSize];
            _bufferSize = bufferSize;
            // _head starts one slot before index 0 so the first Push writes index 0. A size of 0
            // makes nextPosition divide by zero on the first Push.
            _head = bufferSize - 1;
        }

        public bool IsEmpty
        {
            get
            {
                return _length == 0;
            }
        }

        public bool IsFull
        {
            get
            {
                return _length == _bufferSize;
            }
        }

        public int Length
        {
            get
            {
                return _length;
            }
        }

        public int Size
        {
            get
            {
                return _bufferSize;
            }
        }

        public void Clear()
        {
            lock ( _lock )
            {
                this._head = _bufferSize - 1;
                this._tail = 0;
                this._length = 0;
            }
        }
        /// <summary>
        /// Always copies Size items, so outputArray needs at least Size elements; when the buffer
        /// is not full, slots past Length come back as they are. Example: with size 3, pushing a,
        /// b, c, d leaves tail at 1, and the output is b, c, d.
        /// </summary>
        public bool Read(ref T[] outputArray)
        {
            lock ( _lock )
            {
                if ( _length > 0 )
                {
                    Array.Copy(_buffer, _tail, outputArray, 0, _bufferSize - _tail );
                    Array.Copy(_buffer, 0, outputArray, _bufferSize - _tail, _tail );

                    return true;
                }

            }

            return false;
        }

        public T Pop()
        {
            lock ( _lock )
            {
                if ( this.IsEmpty )
                {
                    throw new System.InvalidOperationException("Buffer is empty!");
                }
                T value = _buffer[_tail];
                _tail = nextPosition(_tail);
                _length--;

                return value;
            }
        }

        public void Push(T value)
        {
            lock ( _lock )
            {
                this._head = nextPosition(this._head);
                this._buffer[this._head] = value;

                // This is checked after the write: when full, the write replaced the oldest item,
                // so tail moves on instead of length growing.
                if ( this.IsFull )
                    this._tail = nextPosition(this._tail);
                else
                    this._length++;
            }
        }

        private int nextPosition(int position)
        {
            return ( position + 1 ) % this._bufferSize;
        }
    }
}
