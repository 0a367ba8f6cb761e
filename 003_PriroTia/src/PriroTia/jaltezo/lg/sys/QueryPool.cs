using System;
using System.Collections.Generic;
using System.Threading;

namespace PriroTia.jaltezo.lg.sys
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Purpose of this subcomponent is that adding Query items with pool 
    /// identification enum values  
    /// </summary>
    /// -----------------------------------------------------------------------------
    class QueryPool : IDisposable
    {
        #region Private_Properties
        private bool disposed = false;
        private List<QueryItem>[] pool;
        private List<QueryItem> optimizedQueryList;
        private bool disableOpt = false;
        private Type poolIdTypes;
        private object optimizeListLock = new Object();
        #endregion

        #region OptimizationPolicy_Inner_Class
        /// <summary>
        /// Optimization policy defines optimization
        /// tool that how to optimization will be 
        /// aplied
        /// </summary>
        public class OptimizationPolicy
        {
            internal Queue<Enum> prioQueue;
            public OptimizationPolicy(params Enum[] prioList)
            {
                prioQueue = new Queue<Enum>();
                foreach (Enum item in prioList)
                {
                    prioQueue.Enqueue(item);
                }
            }
        } 

        #endregion

        #region Private_Functions
        private int EnumToPoolId(Enum eval) {
            if (!CheckPoolIdEnumType(eval.GetType()))
                throw new Exception("Invalid enum value");
            return Convert.ToInt32(eval);
        }
        /// <summary>
        /// Accepts only enums whose values run with no gaps from 0 to count-1, because a value is
        /// used directly as an index into pool. {0,1,2,3} passes. {1,2,3} fails, because its
        /// largest value 3 differs from count-1 = 2.
        /// </summary>
        private bool CheckPoolIdEnumType(Type t)
        {
            if (!t.IsEnum)
                return false;
            
            Array arv = Enum.GetValues(t);

            // After sorting, the first and last elements are the minimum and maximum that the two
            // checks below need.
            Array.Sort(arv);
            //enumlar 0dan length-1'e kadar gitmeyebilir. Enumların
            //kendi index numaralarını kendileri belirliliyor
            //sadece bir check yapmak lazim
            if (Convert.ToInt32(arv.GetValue(0)) < 0)
                return false;

            //enumlar 0dan length-1'e kadar giderse 
            //normalden-lineerden bir artar ise bu condition true olur
            if (Convert.ToInt32(arv.GetValue(arv.Length - 1)) != (arv.Length - 1))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// With disableOptimization true, no per-id lists exist and every query goes into one list
        /// in call order. Otherwise there is one list per enum value, indexed by that value.
        /// </summary>
        public QueryPool(Type poolIdTypes, bool disableOptimization)
        {
            this.poolIdTypes = poolIdTypes;

            this.disableOpt = disableOptimization;
            if (!CheckPoolIdEnumType(poolIdTypes))
                throw new Exception("Invalid pool enum type");

            if (!disableOpt)
            {
                pool = (new List<QueryItem>[Enum.GetValues(this.poolIdTypes).Length]);
                for (int i = 0; i < pool.Length; i++)
                    pool[i] = new List<QueryItem>();
            }
            else
            {
                optimizedQueryList = new List<QueryItem>();
            }
            
            disposed = false;
        }

        /// <summary>
        /// Adds query item to pool
        /// </summary>
        /// <param name="poolIdent">Enumerated pool identifier
        /// of a query</param>
        /// <param name="query">Query to be added</param>
        /// <remarks>
        /// </remarks>
        public void Add(Enum poolIdent, QueryItem query)
        {
            // With optimization disabled, poolIdent is not checked at all.
            if (disableOpt)
            {
                optimizedQueryList.Add(query);
                return;
            }
            pool[EnumToPoolId(poolIdent)].Add(query);
        }

        /// <summary>
        /// Generates list by uses priority queue. If
        /// optimization is disabled, it does nothing
        /// </summary>
        /// <param name="policy">Optimization queue</param>
        /// <remarks>
        /// </remarks>
        public void GenerateOptimizedQueryList(OptimizationPolicy policy)
        {
            // The policy is read before the disableOpt check, so it must be non-null even when
            // optimization is disabled.
            int len = policy.prioQueue.Count;
            Enum currTypeOfEnum;
            int enumPoolId;

            if (disableOpt)
                return;

            lock (optimizeListLock)
            {
                if (optimizedQueryList == null)
                    optimizedQueryList = new List<QueryItem>();
                else
                    optimizedQueryList.Clear();

                // Each id is dequeued and enqueued again, so after len steps the queue is back in
                // its original order and the policy can be reused. An id listed twice copies its
                // pool twice. Pools whose id is not in the policy are left out.
                while (len-- > 0)
                {
                    currTypeOfEnum = policy.prioQueue.Dequeue();
                    enumPoolId = EnumToPoolId(currTypeOfEnum);
                    foreach (QueryItem item in pool[enumPoolId])
                    {
                        optimizedQueryList.Add(item);
                    }
                    policy.prioQueue.Enqueue(currTypeOfEnum);
                }
                
            }
            
        }
        /// <summary>
        /// Gets the optimized query items. Thread safety
        /// is also considered 
        /// </summary>
        public List<QueryItem> Queries
        {
            get
            {
                bool ret = false;
                // TryEnter returns at once instead of waiting. The lock is released before
                // returning, so callers get the live list, not a copy. With optimization enabled,
                // the list is null until GenerateOptimizedQueryList has run.
                Monitor.TryEnter(optimizeListLock, ref ret);
                if (!ret)
                    throw new Exception("Optimized list still populating");
                
                Monitor.Exit(optimizeListLock);
                return optimizedQueryList;
            }
        }

        /// <summary>
        /// Dispose resources and do house cleaning
        /// </summary>
        /// <remarks>
        /// </remarks>
        public void Dispose()
        {
            // A second call does nothing.
            if (disposed)
                return;
            
            if (optimizedQueryList != null)
                optimizedQueryList.Clear();

            if (!disableOpt)
            {
                for (int i = 0; i < pool.Length; i++)
                {
                    pool[i].Clear();
                    pool[i] = null;
                }
                pool = null;
            }

            disposed = true;
        }

        /// <summary>
        /// Clears up the pool
        /// </summary>
        /// <remarks>
        /// </remarks>
        public void Reset()
        {
            // Unlike Dispose, this keeps the lists allocated so the pool can be filled again. With
            // optimization enabled it must not be called after Dispose, because pool is null then.
            if (optimizedQueryList != null)
                optimizedQueryList.Clear();
            if (!disableOpt)
                foreach (List<QueryItem> item in pool)
                {
                    item.Clear();
                }
        }
    }
}
