/*
 * Walks a collection by index and keeps the element at the current position so Current can return
 * it without indexing again. MoveNext advances the position and stores that element. Current can
 * be read only after a MoveNext that returned true, and Reset moves the position back to before
 * the first element.
 */
using System;
using System.Collections;
using GalbeTo;

namespace GalbeTo.Collections {

	/* Class Purpose: this class is derived from IEnumerator and is used to iterate through the
	 *					IElanObject collection.
	 */
	/// <summary>
	/// Enumerator for IElanObjectCollection.
	/// </summary>
	public class IElanObjectCollectionEnumerator : IEnumerator {

        private int _index;
        private IBrivelorObject _currentElement;
        private IBrivelorObjectCollection _collection;

        /// <summary>
        /// An index of -1 marks the position before the first element, and Current rejects it.
        /// </summary>
        internal IElanObjectCollectionEnumerator(IBrivelorObjectCollection collection) {
            _index = -1;
            this._collection = collection;
        }

        public IElanObjectCollectionEnumerator() : this(new IBrivelorObjectCollection()) {
        }

        /// <summary>
        /// The current element in the IElanObjectCollection.
        /// </summary>
        public IBrivelorObject Current {
            get {
                if (_index == -1 || _index >= _collection.Count) {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                return _currentElement;
            }
        }

        object IEnumerator.Current {
            get {
                if (_index == -1 || _index >= _collection.Count) {
                    throw new IndexOutOfRangeException("Enumerator not started.");
                }
                return _currentElement;
            }
        }

        public void Reset() {
            _index = -1;
            _currentElement = null;
        }

        public bool MoveNext() {
            if (_index < _collection.Count - 1) {
                _index++;
                _currentElement = _collection[_index];
                return true;
            }
            // Leaving the index at Count makes Current throw after the end. With Count 2, three
            // calls return true, true, false and leave the index at 2. An empty collection goes
            // straight from -1 to 0 and returns false.
            _index = _collection.Count;
            return false;
        }
    }
}
