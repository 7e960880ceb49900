using UnityEngine;

interface Tips_able<T> {
    // Method signatures
    bool Add(T anEntry);
    T Remove();
    T[] toArrayList();

    bool IsListFull();

    int getEntries();
}
/// <summary>
/// Last-in, first-out bag. The array and count are static, so every Tips&lt;T&gt; of one T shares
/// them, and each constructor resets them.
/// </summary>
class Tips<T> : Tips_able<T>
{
    private static int Default_Capacity = 10;
    static T[] bag;
    static int Desire_Capacity;

    static int numberOfEntries;
    

    public Tips() //No Param
    {
        bag = new T[Default_Capacity];
        numberOfEntries = 0;
    }

    public Tips(int desire_Capacity) //creates whatever tips need to see
    {
        Desire_Capacity = desire_Capacity;
        bag = new T[Desire_Capacity];
        numberOfEntries = 0;
    }
    /// <summary>
    /// When the bag is full it returns false and drops the entry. The default capacity is 10.
    /// </summary>
    public bool Add(T anEntry)
    {
        bool result = false;
        if (!IsListFull())
        {
            bag[numberOfEntries] = anEntry;
            numberOfEntries++;
            result = true;
        }

        return result;
    }

    /// <summary>
    /// The bag must not be empty, because an index of -1 makes the array access throw.
    /// </summary>
    public T Remove() //remove top item in the bag
    {
        T result = bag[numberOfEntries - 1]; //Select last one
        bag[numberOfEntries - 1] = default(T); //then, the last one is cleared
        numberOfEntries--; //To ensure next time the # is correct

        return result;
    }

    /// <summary>
    /// Returns the backing array itself, including the cleared default slots.
    /// </summary>
    public T[] toArrayList()
    {
        return bag;
    }

    public bool IsListFull()
    {
        return numberOfEntries == bag.Length;
    }

    public int getEntries()
    {
        return numberOfEntries;
    }
}
