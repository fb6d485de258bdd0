/*
 * Implements a command through an optional action delegate and an optional predicate delegate set
 * at construction. CanExecute returns true without a predicate and otherwise returns the
 * predicate's result. Execute calls the action only when one was given. CanExecuteChanged is
 * raised only through the protected OnCanExecuteChanged.
 */
using System;
using CoreBpmUtility.FmTemplate.Command;

namespace CoreBpmUtility.FmTemplate.SystemCommands
{
    /// <summary>
    /// 采集数据验证命令。
    /// </summary>
    public class VerifyCommand : ICommand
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
        public VerifyCommand()
            : this(null, null)
        {
        }

        /// <summary>
        ///  构造一个新的命令
        /// </summary>
        /// <param name="executeMethod">执行处理方法</param>
        public VerifyCommand(Execute executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        ///  构造一个新的命令
        /// </summary>
        /// <param name="executeMethod">执行处理方法</param>
        /// <param name="canExecuteMethod">是否执行的判断方法</param>
        public VerifyCommand(Execute executeMethod, CanExecute canExecuteMethod)
        {
            // Null is accepted for either delegate; the methods below check for it.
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
            // With no predicate, every parameter counts as executable.
            if (this._canExecuteMethod == null)
                return true;

            // The parameter is passed through to the predicate as is.
            return _canExecuteMethod(parameter);
        }
        /// <summary>
        /// 触发命令。
        /// </summary>
        /// <param name="parameter">parameter指定的参数</param>
        public void Execute(object parameter)
        {
            // With no action, Execute returns without doing anything.
            if (this._executeMethod != null)
                this._executeMethod(parameter);
        }

        public event EventHandler CanExecuteChanged;
        protected virtual void OnCanExecuteChanged(EventArgs e)
        {
            // The event is raised only when at least one handler is attached.
            if (this.CanExecuteChanged != null)
                this.CanExecuteChanged(this, e);
        }
    }
}
