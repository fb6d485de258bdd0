/*
 * Implements a command by delegating to two optional delegates supplied at construction.
 * CanExecute asks the predicate, or answers true when there is none. Execute calls the action, or
 * does nothing when there is none. CanExecuteChanged is raised only through OnCanExecuteChanged,
 * so only this class or a subclass can raise it.
 */
using System;
using CoreBpmUtility.FmTemplate.Command;

namespace CoreBpmUtility.FmTemplate.SystemCommands
{
    /// <summary>
    /// 表示一个应用程序范围的Push Data to 数据库命令。
    /// </summary>
    public class DatabaseCommand : ICommand
    {
        /// <summary>
        /// 执行处理方法
        /// </summary>
        private Execute _executeMethod;
        /// <summary>
        /// 是否执行的判断方法
        /// </summary>
        private CanExecute _canExecuteMethod;

        /// <summary>
        ///  构造一个新的命令
        /// </summary>
        public DatabaseCommand()
            : this(null, null)
        {
        }

        /// <summary>
        ///  构造一个新的命令
        /// </summary>
        /// <param name="executeMethod">执行处理方法</param>
        public DatabaseCommand(Execute executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        ///  构造一个新的命令
        /// </summary>
        /// <param name="executeMethod">执行处理方法</param>
        /// <param name="canExecuteMethod">是否执行的判断方法</param>
        public DatabaseCommand(Execute executeMethod, CanExecute canExecuteMethod)
        {
            // Either delegate may be null; both methods below handle null instead of failing.
            this._executeMethod = executeMethod;
            this._canExecuteMethod = canExecuteMethod;
        }
        /// <summary>
        /// 判断pCommand是否可以执行。
        /// </summary>
        /// <param name="parameter">parameter指定的参数</param>
        /// <returns>是否可以执行</returns>
        public bool CanExecute(object parameter)
        {
            // Without a predicate the command is always executable.
            if (this._canExecuteMethod == null)
                return true;

            // The predicate's answer is returned unchanged for the same parameter.
            return _canExecuteMethod(parameter);
        }
        /// <summary>
        /// 触发命令。
        /// </summary>
        /// <param name="parameter">parameter指定的参数</param>
        public void Execute(object parameter)
        {
            // A command built with the parameterless constructor therefore does nothing when
            // executed.
            if (this._executeMethod != null)
                this._executeMethod(parameter);
        }

        public event EventHandler CanExecuteChanged;
        protected virtual void OnCanExecuteChanged(EventArgs e)
        {
            // With no subscribers, nothing is raised and no exception occurs.
            if (this.CanExecuteChanged != null)
                this.CanExecuteChanged(this, e);
        }
    }
}
