/*
 * A growable list over a public array buffer with a public count size, where only the first size
 * slots hold items. Add and Insert grow the buffer by doubling it, with a floor of 32. Removals
 * shift the later items down one slot and clear the slot left empty. ToArray trims the buffer to
 * size before returning it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

public class BetterList<T>
{
	public IEnumerator<T> GetEnumerator()
	{
		int i = 0;
		while (i < this.size)
		{
			yield return this.buffer[i];
			i++;
		}
	}

	[DebuggerHidden]
	public T this[int i]
	{
		get
		{
			return this.buffer[i];
		}
		set
		{
			this.buffer[i] = value;
		}
	}

	private void AllocateMore()
	{
		T[] buffer = this.buffer;
		// Doubles the length, with 32 as the floor: a null buffer gives 32, 32 gives 64, and 64
		// gives 128.
		int capacity = ((buffer == null) ? 0 : buffer.Length) << 1;
		if (capacity < 32)
		{
			capacity = 32;
		}
		T[] newBuffer = new T[capacity];
		if (this.buffer != null && this.size > 0)
		{
			this.buffer.CopyTo(newBuffer, 0);
		}
		this.buffer = newBuffer;
	}

	/// <summary>
	/// Shrinks the buffer to exactly size items, or drops it to null when the list is empty, so
	/// ToArray hands back an array whose length is the count.
	/// </summary>
	private void Trim()
	{
		if (this.size > 0)
		{
			if (this.size < this.buffer.Length)
			{
				T[] newBuffer = new T[this.size];
				for (int i = 0; i < this.size; i++)
				{
					newBuffer[i] = this.buffer[i];
				}
				this.buffer = newBuffer;
			}
		}
		else
		{
			this.buffer = null;
		}
	}

	/// <summary>
	/// Keeps the buffer and the old references in it; only Release drops the array.
	/// </summary>
	public void Clear()
	{
		this.size = 0;
	}

	public void Release()
	{
		this.size = 0;
		this.buffer = null;
	}

	public void Add(T item)
	{
		if (this.buffer == null || this.size == this.buffer.Length)
		{
			this.AllocateMore();
		}
		this.buffer[this.size++] = item;
	}

	public void Insert(int index, T item)
	{
		if (this.buffer == null || this.size == this.buffer.Length)
		{
			this.AllocateMore();
		}
		// An index outside 0 to size-1, including size itself, appends at the end instead. The
		// grow step above already left a free slot for the shift.
		if (index > -1 && index < this.size)
		{
			for (int i = this.size; i > index; i--)
			{
				this.buffer[i] = this.buffer[i - 1];
			}
			this.buffer[index] = item;
			this.size++;
		}
		else
		{
			this.Add(item);
		}
	}

	public bool Contains(T item)
	{
		if (this.buffer == null)
		{
			return false;
		}
		for (int i = 0; i < this.size; i++)
		{
			if (EqualityComparer<T>.Default.Equals(this.buffer[i], item))
			{
				return true;
			}
		}
		return false;
	}

	public int IndexOf(T item)
	{
		if (this.buffer == null)
		{
			return -1;
		}
		for (int i = 0; i < this.size; i++)
		{
			if (EqualityComparer<T>.Default.Equals(this.buffer[i], item))
			{
				return i;
			}
		}
		return -1;
	}

	public bool Remove(T item)
	{
		if (this.buffer == null)
		{
			return false;
		}
		EqualityComparer<T> comparer = EqualityComparer<T>.Default;
		for (int i = 0; i < this.size; i++)
		{
			if (comparer.Equals(this.buffer[i], item))
			{
				// Removes only the first match, shifts the rest down one and clears the freed last
				// slot.
				this.size--;
				this.buffer[i] = default(T);
				for (int j = i; j < this.size; j++)
				{
					this.buffer[j] = this.buffer[j + 1];
				}
				this.buffer[this.size] = default(T);
				return true;
			}
		}
		return false;
	}

	public void RemoveAt(int index)
	{
		if (this.buffer != null && index > -1 && index < this.size)
		{
			this.size--;
			this.buffer[index] = default(T);
			for (int i = index; i < this.size; i++)
			{
				this.buffer[i] = this.buffer[i + 1];
			}
			this.buffer[this.size] = default(T);
		}
	}

	public T Pop()
	{
		if (this.buffer != null && this.size != 0)
		{
			T item = this.buffer[--this.size];
			this.buffer[this.size] = default(T);
			return item;
		}
		return default(T);
	}

	/// <summary>
	/// Returns the internal buffer itself, not a copy, and null when the list is empty.
	/// </summary>
	public T[] ToArray()
	{
		this.Trim();
		return this.buffer;
	}

	[DebuggerHidden]
	[DebuggerStepThrough]
	public void Sort(BetterList<T>.CompareFunc comparer)
	{
		if (this.buffer != null)
		{
			Array.Sort(this.buffer, 0, this.size, Comparer<T>.Create((left, right) => comparer(left, right)));
		}
	}

	public T[] buffer;

	public int size;

	public delegate int CompareFunc(T left, T right);
}
