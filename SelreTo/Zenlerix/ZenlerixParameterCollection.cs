/*
 * Holds the ordered list of ZenlerixParameter objects for a command and exposes it through
 * IDataParameterCollection. Parameters can be read by position or by name, and name lookup goes
 * through IndexOf, which ignores case. Every Add overload funnels into Add(object), which rejects
 * null and the same instance twice. Replacing a parameter through either indexer, or removing one
 * by name, throws NotSupportedException.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;

using System.Windows.Forms;

namespace SelreTo.Zenlerix
{
    public sealed class ZenlerixParameterCollection : CollectionBase, IDataParameterCollection, IDisposable
    {
        internal ZenlerixParameterCollection()
            : base()
        {
        }

        public ZenlerixParameter this[string pParamName]
        {
            get
            {
                int inx = IndexOf(pParamName);
                if (inx < 0)
                    return (null);
                return (InnerList[inx] as ZenlerixParameter);
            }

            set
            {
                throw new NotSupportedException();
            }
        }
        #region IDataParameterCollection

        object IDataParameterCollection.this[string pParamName]
        {
            get
            {
                return this[pParamName];
            }

            set
            {
                // Forwards to the public setter, so assigning through the interface throws
                // NotSupportedException as well.
                this[pParamName] = value as ZenlerixParameter;
            }
        }
        #endregion IDataParameterCollection
        #region IList

        public ZenlerixParameter this[int index]
        {
            get
            {
                return ((ZenlerixParameter)InnerList[index]);
            }

            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion IList

        #region Methods

        public int Add(object param)
        {
            if (param == null)
                throw new ArgumentNullException();
            // The check compares items, not names, so two different parameter objects with the
            // same name are both accepted.
            if (InnerList.Contains(param))
                throw new ArgumentException("Parameter is already added into the collection");
            // A non-ZenlerixParameter argument throws InvalidCastException, so the list holds only
            // ZenlerixParameter items.
            return InnerList.Add((ZenlerixParameter)param);
        }

        public ZenlerixParameter Add(ZenlerixParameter param)
        {
            // The cast to object makes this call bind to Add(object) instead of back to this
            // overload.
            Add((object)param);
            return param;
        }

        public ZenlerixParameter Add(string parameterName, object val)
        {
            // The parameter is always typed as DbType.String, whatever the value. Add("p", 5) runs
            // Add("p", String), then Add(..., 0), then Add(..., null), giving Size 0 and Value 5.
            ZenlerixParameter param = Add(parameterName, DbType.String);
            param.Value = val;
            return param;
        }

        public ZenlerixParameter Add(string parameterName, DbType dbType)
        {
            return Add(parameterName, dbType, 0);
        }

        public ZenlerixParameter Add(string parameterName, DbType dbType, int size)
        {
            return Add(parameterName, dbType, size, null);
        }

        public ZenlerixParameter Add(string parameterName, DbType dbType, int size, string sourceColumn)
        {
            ZenlerixParameter param = new ZenlerixParameter(parameterName, dbType);
            param.Size = size;
            // A null sourceColumn leaves the parameter's own SourceColumn unchanged.
            if (sourceColumn != null)
                param.SourceColumn = sourceColumn;
            return Add(param);
        }

        public bool Contains(string parameterName)
        {
            return (IndexOf(parameterName) >= 0);
        }

        public int IndexOf(string parameterName)
        {
            if (parameterName == null)
                return (-1);
            
            int n = InnerList.Count;
            // A linear scan that returns the first match and skips parameters with a null name. A
            // null search name returns -1 before the loop starts.
            for (int i = 0; i < n; i++)
            {
                string parmName = this[i].ParameterName;
                
                if ((parmName != null) && (0 == string.Compare(parmName, parameterName, true, CultureInfo.InvariantCulture)))
                    return (i);
            }
            return (-1);
        }

        public void RemoveAt(string parameterName)
        {
            throw new NotSupportedException();
        }

        #endregion Methods

        public void Dispose()
        {
            foreach (ZenlerixParameter p in this)
                p.Dispose();
        }
    }
}
