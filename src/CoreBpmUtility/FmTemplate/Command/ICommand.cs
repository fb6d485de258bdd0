/*
 * Declares a command contract: callers test CanExecute before calling Execute and watch
 * CanExecuteChanged, with delegate types matching the Execute and CanExecute signatures.
 */
using System;

namespace CoreBpmUtility.FmTemplate.Command
{
    /// <summary>
    /// 命令：判断能否执行，执行，以及能否执行的变化通知
    /// </summary>
    public interface ICommand
    {
        bool CanExecute(object parameter);

        void Execute(object parameter);

        event EventHandler CanExecuteChanged;
    }

    /// <summary>
    /// 命令的执行处理方法
    /// </summary>
    public delegate void Execute(object parameter);

    /// <summary>
    /// 命令是否可以执行的判断方法
    /// </summary>
    public delegate bool CanExecute(object parameter);
}
