// Stand-in for Nemerle's core library (assembly Nemerle), which no package registry serves. It
// holds only what Ltx_Diff and UI_Merge call: the immutable list and the optional value.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Nemerle.Core
{
    /// <summary>
    /// An immutable singly linked list: either the empty Nil or a Cons of a head and a tail list.
    /// </summary>
    public abstract class list<T> : IEnumerable<T>
    {
        public sealed class Nil : list<T>
        {
            public static readonly Nil _N_constant_object = new Nil();

            private Nil()
            {
            }
        }

        public sealed class Cons : list<T>
        {
            public readonly T hd;
            public readonly list<T> tl;

            public Cons(T hd, list<T> tl)
            {
                this.hd = hd;
                this.tl = tl;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (list<T> l = this; l is Cons cons; l = cons.tl)
            {
                yield return cons.hd;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// An optional value: either None or Some holding a value.
    /// </summary>
    public abstract class option<T>
    {
        public sealed class None : option<T>
        {
            public static readonly None _N_constant_object = new None();

            private None()
            {
            }
        }

        public sealed class Some : option<T>
        {
            public readonly T val;

            public Some(T val)
            {
                this.val = val;
            }
        }

        public bool HasValue
        {
            get { return this is Some; }
        }

        public T Value
        {
            get
            {
                if (this is Some some)
                {
                    return some.val;
                }
                throw new InvalidOperationException("option has no value");
            }
        }
    }
}
