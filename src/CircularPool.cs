/*
 * Fixed-capacity ring buffer. Add writes at NextEntry and advances it, wrapping to 0, while Count
 * stops growing at MaxSize, so once full each Add overwrites the oldest item. GetRange reads
 * oldest-first and Reverse reads newest-first, and both use NextEntry to locate the oldest item
 * once the buffer is full.
 */
using System.Collections.Generic;
using UnityEngine;

// CircularPool
// Simple circular array implementation.

namespace Garsara
{
  public class CircularPool<T>
  {
    #region Properties

    protected T[] pool;

    private readonly int maxSize;
    private int count = 0;
    private int nextEntry = 0;

    public CircularPool(int maxSize)
    {
      this.maxSize = maxSize;
      pool = new T[maxSize];
    }

    #endregion

    #region Public Properties

    public int MaxSize
    {
      get { return maxSize; }
    }

    public int Count
    {
      get { return count; }
      protected set { count = value < MaxSize ? value : MaxSize; }
    }

    protected int NextEntry
    {
      get { return nextEntry; }
      set { nextEntry = value >= MaxSize ? 0 : value; }
    }

    protected int MostRecent
    {
      get { return NextEntry == 0 ? MaxSize-1 : NextEntry-1; }
    }

    #endregion

    #region Public Methods

    public void Add(T obj)
    {
      pool[NextEntry] = obj;
      Count++;
      NextEntry++;
    }

    // see GetRange
    public List<T> Get()
    {
      return GetRange(0, Count);
    }

    public List<T> GetRange(int start, int results)
    {
      List<T> r = new List<T>();

      int index;

      if(Count < MaxSize){
        index = start;
      }else {
        // When full, the oldest item sits at NextEntry. With MaxSize 4 after adding a to f, the
        // slots hold e,f,c,d and NextEntry is 2, so GetRange(0,4) reads c,d,e,f.
        index = start + NextEntry;

        if(index > Count-1){
          index -= Count;
        }
      }

      for(int i = 0; i < results; i++)
      {
        r.Add(pool[index]);
        index = index == Count-1 ? 0 : index+1;
      }

      return r;
    }

    // get all results in reverse order as a new list (does not modify original)
    public List<T> Reverse()
    {
      List<T> r = new List<T>();

      // In the same example MostRecent is 1, so Reverse yields f,e,d,c.
      int index = Count < MaxSize ? Count-1 : MostRecent;

      for(int i = 0; i < Count; i++)
      {
        r.Add(pool[index]);
        index = index - 1 < 0 ? Count-1 : index-1;
      }

      return r;
    }

    #endregion
  }
}
