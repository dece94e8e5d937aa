/*
 * Asks a question and runs the Action that matches the answer instead of returning the answer.
 * When an overload omits an answer's Action, that answer has no callback from the caller; PromptOk
 * takes just one Action.
 */
using System;

namespace LorlaLia.Infrastrucutre.Xaml.Interfaces
{
    public interface IPromptDialog
    {
        void PromptYesNoCancel(string question, string title, Action yesAction, Action noAction);
        void PromptYesNoCancel(string question, string title, Action yesAction, Action noAction, Action cancelAction);
        void PromptYesNo(string question, string title, Action yesAction, Action noAction);
        void PromptYesNo(string question, string title, Action yesAction);
        void PromptOk(string question, string title, Action yesAction);
    }
}
