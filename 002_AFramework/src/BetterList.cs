using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

// Token: 0x020000B0 RID: 176
public class BetterList<T>
{
	// Token: 0x06000406 RID: 1030
	public IEnumerator<T> GetEnumerator()
	{
		// Only the first size slots are enumerated; the buffer past size is spare capacity.
		int i = 0;
		while (i < this.size)
		{
			yield return this.buffer[i];
			i++;
		}
		yield break;
	}

	// Token: 0x17000075 RID: 117
	[DebuggerHidden]
	public T this[int i]
	{
		// Token: 0x06000407 RID: 1031 RVA: 0x0000F81D File Offset: 0x0000DA1D
		get
		{
			return this.buffer[i];
		}
		// Token: 0x06000408 RID: 1032 RVA: 0x0000F830 File Offset: 0x0000DA30
		set
		{
			this.buffer[i] = value;
		}
	}

	// Token: 0x06000409 RID: 1033 RVA: 0x00038F68 File Offset: 0x00037168
	private void AllocateMore()
	{
		T[] buffer = this.buffer;
		// Capacity doubles with a floor of 32: a null or empty buffer gets 32, a 32-slot buffer
		// gets 64.
		int capacity = ((buffer == null) ? 0 : buffer.Length) << 1;
		if (capacity < 32)
		{
			capacity = 32;
		}
		T[] newBuffer = new T[capacity];
		// With size zero the old buffer is replaced without copying.
		if (this.buffer != null && this.size > 0)
		{
			this.buffer.CopyTo(newBuffer, 0);
		}
		this.buffer = newBuffer;
	}

	// Token: 0x0600040A RID: 1034 RVA: 0x00038FC4 File Offset: 0x000371C4
	private void Trim()
	{
		// Shrinks the buffer to exactly size slots; with size zero the buffer becomes null.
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

	// Token: 0x0600040B RID: 1035 RVA: 0x0000F843 File Offset: 0x0000DA43
	public void Clear()
	{
		// The buffer and the references it holds are kept; only the count resets. Release also
		// drops the buffer.
		this.size = 0;
	}

	// Token: 0x0600040C RID: 1036 RVA: 0x0000F84C File Offset: 0x0000DA4C
	public void Release()
	{
		this.size = 0;
		this.buffer = null;
	}

	// Token: 0x0600040D RID: 1037 RVA: 0x00039038 File Offset: 0x00037238
	public void Add(T item)
	{
		// Grows before writing, so slot size always exists when it is assigned.
		if (this.buffer == null || this.size == this.buffer.Length)
		{
			this.AllocateMore();
		}
		this.buffer[this.size++] = item;
	}

	// Token: 0x0600040E RID: 1038 RVA: 0x00039078 File Offset: 0x00037278
	public void Insert(int index, T item)
	{
		if (this.buffer == null || this.size == this.buffer.Length)
		{
			this.AllocateMore();
		}
		// Any index outside 0..size-1, including size itself or a negative one, appends at the
		// end.
		if (index > -1 && index < this.size)
		{
			// Shifts from the end backwards so no element is overwritten before it moves; the
			// growth above guarantees slot size exists.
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

	// Token: 0x0600040F RID: 1039 RVA: 0x00039114 File Offset: 0x00037314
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

	// Token: 0x06000410 RID: 1040 RVA: 0x00039164 File Offset: 0x00037364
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

	// Token: 0x06000411 RID: 1041 RVA: 0x000391B8 File Offset: 0x000373B8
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
				// Only the first matching item is removed.
				this.size--;
				this.buffer[i] = default(T);
				for (int j = i; j < this.size; j++)
				{
					this.buffer[j] = this.buffer[j + 1];
				}
				// Clears the vacated last slot so no reference is kept past size.
				this.buffer[this.size] = default(T);
				return true;
			}
		}
		return false;
	}

	// Token: 0x06000412 RID: 1042 RVA: 0x00039248 File Offset: 0x00037448
	public void RemoveAt(int index)
	{
		// An out-of-range index or a null buffer is ignored without error.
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

	// Token: 0x06000413 RID: 1043 RVA: 0x000392D8 File Offset: 0x000374D8
	public T Pop()
	{
		// An empty list returns default(T), which cannot be told apart from a stored default
		// value.
		if (this.buffer != null && this.size != 0)
		{
			T item = this.buffer[--this.size];
			this.buffer[this.size] = default(T);
			return item;
		}
		return default(T);
	}

	// Token: 0x06000414 RID: 1044 RVA: 0x0000F85C File Offset: 0x0000DA5C
	public T[] ToArray()
	{
		// Returns the trimmed internal buffer, not a copy; writing to it changes the list, and an
		// empty list gives null.
		this.Trim();
		return this.buffer;
	}

	// Token: 0x06000415 RID: 1045 RVA: 0x0000244A File Offset: 0x0000064A
	[DebuggerHidden]
	[DebuggerStepThrough]
	public void Sort(BetterList<T>.CompareFunc comparer)
	{
		if (this.buffer != null)
		{
			Array.Sort(this.buffer, 0, this.size, Comparer<T>.Create((left, right) => comparer(left, right)));
		}
	}

	// Token: 0x0400039C RID: 924
	public T[] buffer;

	// Token: 0x0400039D RID: 925
	public int size;

	// Token: 0x020000B1 RID: 177
	// (Invoke) Token: 0x06000417 RID: 1047
	public delegate int CompareFunc(T left, T right);
}
