/*
 * A view model base that wires a DatabaseCommand to two virtual methods, so subclasses override
 * execution and its gate while messages go to the assigned IView.
 */
using System;
using CoreBpmUtility.FmTemplate.Command;
using CoreBpmUtility.FmTemplate.SystemCommands;
using CoreBpm.Utility.Control;
 

namespace CoreBpmUtility.FmTemplate
{
    /// <summary>
    /// 视图模型
    /// </summary>
    public class CoreViewModel
    {
       public IView VIEW { get; set; }

       ICommand Database { get; set; }

       public CoreViewModel() 
        {
            // VIEW must be set before the command runs, since DbCommandExecute reports through it.
            Database = new DatabaseCommand(new Execute(DbCommandExecute), new CanExecute(CanclDbCommandExecute));
        }

        virtual public void DbCommandExecute(Object parameter) 
        {
            DataBaseParameter p = parameter as DataBaseParameter;
            var properties=p.GetType().GetProperties();
            String msg = String.Empty;
            foreach (var property in properties) 
            {
            
            }
            VIEW.alert(msg);
        }
        /// <summary>
        /// Allows the command in every case unless a subclass overrides it.
        /// </summary>
        virtual public Boolean CanclDbCommandExecute(Object parameter) { return true; }
    }
}
