/*
 * Maps item ids to items. Every access method here locks on the list itself, so concurrent callers
 * of these methods do not interleave; the inherited Dictionary members do not take that lock.
 * Disposal does nothing, and the items are not disposed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

[DefaultMember("Item")]
internal class MetaWebExItemList : Dictionary<int, MetaWebExItem>, IDisposable
{
	public MetaWebExItemList()
	{
	}

	private void DisposeManaged()
	{
		this.ReleaseUnmanaged();
	}

	private void ReleaseUnmanaged()
	{
	}

	public void AddItem(int id, MetaWebExItem item)
	{
		lock (this)
		{
			// Duplicate ids are ignored: the first item stays and the new one is dropped without
			// error.
			if (!base.ContainsKey(id))
			{
				base.Add(id, item);
			}
		}
	}

	public void RemoveItem(int id)
	{
		lock (this)
		{
			base.Remove(id);
		}
	}

	public MetaWebExItem GetItem(int id)
	{
		lock (this)
		{
			MetaWebExItem metaWebExItem = null;
			// Returns null for an unknown id instead of throwing.
			if (base.ContainsKey(id))
			{
				metaWebExItem = base[id];
			}
			return metaWebExItem;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool HasItem(int id)
	{
		lock (this)
		{
			// GetItem takes the same lock again, which Monitor allows on the owning thread.
			return this.GetItem(id) != null;
		}
	}

	public List<MetaWebExItem> GetItemList(List<int> itemIds)
	{
		lock (this)
		{
			List<MetaWebExItem> list = new List<MetaWebExItem>();
			// Unknown ids are skipped, so the result can be shorter than itemIds; an id listed
			// twice yields its item twice.
			foreach (int current in itemIds)
			{
				MetaWebExItem metaWebExItem = this.GetItem(current);
				if (metaWebExItem != null)
				{
					list.Add(metaWebExItem);
				}
			}
			return list;
		}
	}

	public List<MetaWebExItem> GetItemList()
	{
		lock (this)
		{
			// Returns a new list, so later adds and removes do not change it, though the items
			// themselves are shared.
			List<MetaWebExItem> list = new List<MetaWebExItem>();
			foreach (MetaWebExItem metaWebExItem in base.Values)
			{
				list.Add(metaWebExItem);
			}
			return list;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.DisposeManaged();
		}
		else
		{
			this.ReleaseUnmanaged();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
