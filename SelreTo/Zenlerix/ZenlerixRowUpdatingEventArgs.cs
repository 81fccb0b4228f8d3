using System.Data;
using System.Data.Common;

namespace SelreTo.Zenlerix
{
    public sealed class ZenlerixRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public ZenlerixRowUpdatingEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(row, command, statementType, tableMapping)
        {
        }

        /// <summary>
        /// Hides the base Command with a typed one. The cast throws if the command is not a
        /// ZenlerixCommand.
        /// </summary>
        public new ZenlerixCommand Command
        {
            get { return (ZenlerixCommand) base.Command; }
        }
    }
}
