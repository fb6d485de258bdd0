/*
 * Keeps items by string key up to a set capacity and evicts the least recently used one. The
 * linked list orders items from most recent at the front to least recent at the back. The
 * dictionary maps each key to its node in the list. Put and Get both move a key to the front.
 */
using System.Collections.Generic;

namespace CoreBpmUtility.Cache
{
    public class LRUCache<T>
    {
        private Dictionary<string, LinkedListNode<T>> dict;
        private LinkedList<T> list;
        private int size = 0;

        public LRUCache(int sz)
        {
            // Capacity has a floor of 10: a requested size of 3 becomes 10.
            size = sz < 10 ? 10 : sz;
            dict = new Dictionary<string, LinkedListNode<T>>(size);
            list = new LinkedList<T>();
        }

        public int Size
        {
            get { return size; }
            // A smaller Size does not evict anything at once. Eviction happens only in Put, for a
            // new key, when Count has reached size, and then goes down to below size.
            set { size = value < 10 ? 10 : value; }
        }

        public void Put(string key, T item)
        {
            LinkedListNode<T> node;
            if (dict.TryGetValue(key, out node))
            {
                list.Remove(node);
                // Replacing an existing key uses a fresh node at the front and never evicts.
                node = new LinkedListNode<T>(item);
                dict[key] = node;
                list.AddFirst(node);
            }
            else
            {
                while (list.Count >= size)
                {
                    LinkedListNode<T> last = list.Last;
                    list.RemoveLast();
                    string lastKey = null;
                    // Finding the evicted node's key is a linear scan over the dictionary.
                    foreach (KeyValuePair<string, LinkedListNode<T>> pair in dict)
                    {
                        if (pair.Value == last)
                        {
                            lastKey = pair.Key;
                            break;
                        }
                    }
                    if (lastKey != null)
                        dict.Remove(lastKey);
                }
                node = new LinkedListNode<T>(item);
                dict[key] = node;
                list.AddFirst(node);
            }
        }

        public T Get(string key)
        {
            LinkedListNode<T> node;
            if (dict.TryGetValue(key, out node))
            {
                list.Remove(node);
                list.AddFirst(node);
                return node.Value;
            }
            else
            {
                // A missing key returns default(T), which cannot be told apart from a stored
                // default value.
                return default(T);
            }
        }
    }


}
