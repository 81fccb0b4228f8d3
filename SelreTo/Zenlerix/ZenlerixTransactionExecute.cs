/*
 * Routes transaction begin, commit and rollback to either a local or a LAN transaction object,
 * chosen by the Local_Or_Lan mode of the wrapped ZenlerixConnectionExecute. TransactionBegin
 * stores the new transaction in transLocal or transLan, and Commit and Rollback then use that
 * field. Begin must therefore run first, in the same mode. When ConnState is false, each method
 * does nothing.
 */
using System;

namespace SelreTo.Zenlerix
{
    class ZenlerixTransactionExecute
    {
        internal ZenlerixConnectionExecute Conn;

        public ZenlerixTransaction transLocal = null;
        public ZenlerixTransactionLan transLan = null;

        public ZenlerixTransactionExecute(ZenlerixConnectionExecute pConn)
        {
            // A null connection is rejected here because every method reads Conn.
            if (pConn == null)
                throw new ArgumentNullException();

            Conn = pConn;
        }
        public void TransactionBegin()
        {
            if (Conn.ConnState == true)
            {
                switch (Conn.Local_Or_Lan)
                {
                    case ZenlerixConnectionExecute.Conn.LocalBase:
                        // The local branch only constructs ZenlerixTransaction, while the LAN
                        // branch also calls TransactionBegin on the new object.
                        transLocal = new ZenlerixTransaction(Conn.conLocal);
                        break;
                    case ZenlerixConnectionExecute.Conn.LanBase:
                        transLan = new ZenlerixTransactionLan(Conn.conLan);
                        transLan.TransactionBegin();
                        break;
                }
            }
        }

        public void TransactionCommit()
        {
            if (Conn.ConnState == true)
            {
                switch (Conn.Local_Or_Lan)
                {
                    case ZenlerixConnectionExecute.Conn.LocalBase:
                        // transLocal is null until TransactionBegin has run in local mode, so
                        // committing before that throws a NullReferenceException.
                        transLocal.Commit();
                        break;
                    case ZenlerixConnectionExecute.Conn.LanBase:
                        transLan.TransactionCommit();
                        break;
                }
            }
        }

        public void TransactionRollback()
        {
            if (Conn.ConnState == true)
            {
                switch (Conn.Local_Or_Lan)
                {
                    case ZenlerixConnectionExecute.Conn.LocalBase:
                        transLocal.Rollback();
                        break;
                    case ZenlerixConnectionExecute.Conn.LanBase:
                        transLan.TransactionRollback();
                        break;
                }
            }
        }

    }
}
