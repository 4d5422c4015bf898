// Stands in for the engine's VectorFlash<T>: Flash's typed Vector over a growable list.
using System.Collections.Generic;

public class VectorFlash<T> : List<T> {
	public delegate int UnityScriptFct(T a, T b);

	public VectorFlash() {
	}

	public VectorFlash(IEnumerable<T> items) : base(items) {
	}

	public VectorFlash(params T[] items) : base(items ?? new T[0]) {
	}

	public List<T> theProxy {
		get { return this; }
	}

	public int length {
		get { return Count; }
	}

	public int Length {
		get { return Count; }
	}

	public void push(T item) {
		Add(item);
	}

	public void pushAll(IEnumerable<T> items) {
		AddRange(items);
	}

	public void addIfNotIn(T item) {
		if (!Contains(item)) Add(item);
	}

	public T pop() {
		T item = this[Count - 1];
		RemoveAt(Count - 1);
		return item;
	}

	// Removes and returns the first item (the default value when empty).
	public T shift() {
		if (Count == 0) return default(T);
		T item = this[0];
		RemoveAt(0);
		return item;
	}

	public void unshift(T item) {
		Insert(0, item);
	}

	public int indexOf(T item) {
		return IndexOf(item);
	}

	public bool contains(T item) {
		return Contains(item);
	}

	public bool remove(T item) {
		return Remove(item);
	}

	public void clear() {
		Clear();
	}

	public T[] toArray() {
		return ToArray();
	}

	public VectorFlash<T> clone() {
		return new VectorFlash<T>(this);
	}

	public VectorFlash<T> slice() {
		return new VectorFlash<T>(this);
	}

	// Removes deleteCount items from index and returns them.
	public VectorFlash<T> splice(int index, int deleteCount) {
		if (index < 0) index = 0;
		if (deleteCount > Count - index) deleteCount = Count - index;
		VectorFlash<T> removed = new VectorFlash<T>();
		if (deleteCount <= 0) return removed;
		removed.AddRange(GetRange(index, deleteCount));
		RemoveRange(index, deleteCount);
		return removed;
	}

	public T pickRandom() {
		if (Count == 0) return default(T);
		int i = (int)(MathFlash.random() * Count);
		if (i >= Count) i = Count - 1;
		return this[i];
	}

	// Sorts in place with the compare function (negative: a first) and returns this vector. A merge sort,
	// so that compare functions that answer at random (used to shuffle) are safe.
	public VectorFlash<T> sort(UnityScriptFct compare) {
		T[] items = ToArray();
		T[] tmp = new T[items.Length];
		mergeSort(items, tmp, 0, items.Length, compare);
		for (int i = 0; i < items.Length; i++) this[i] = items[i];
		return this;
	}

	static void mergeSort(T[] items, T[] tmp, int from, int to, UnityScriptFct compare) {
		if (to - from < 2) return;
		int mid = (from + to) / 2;
		mergeSort(items, tmp, from, mid, compare);
		mergeSort(items, tmp, mid, to, compare);
		int a = from, b = mid, k = from;
		while (a < mid && b < to) {
			if (compare(items[b], items[a]) < 0) tmp[k++] = items[b++];
			else tmp[k++] = items[a++];
		}
		while (a < mid) tmp[k++] = items[a++];
		while (b < to) tmp[k++] = items[b++];
		for (int i = from; i < to; i++) items[i] = tmp[i];
	}
}
