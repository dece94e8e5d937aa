/*
 * Declares question prompts whose answers arrive through callbacks rather than return values. The
 * overloads differ in which answers get a handler.
 */
using System;

namespace LorlaLia.Dialog.Interfaces
{
    public interface IPromptDialog
    {
        /// <summary>
        /// Takes no cancel handler, unlike the overload that follows.
        /// </summary>
        void PromptYesNoCancel(string question, string title, Action yesAction, Action noAction);
        void PromptYesNoCancel(string question, string title, Action yesAction, Action noAction, Action cancelAction);
        void PromptYesNo(string question, string title, Action yesAction, Action noAction);
        void PromptYesNo(string question, string title, Action yesAction);
        void PromptOk(string question, string title, Action yesAction);
    }
}
