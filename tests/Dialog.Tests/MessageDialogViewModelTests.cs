using System.Collections.Generic;
using LorlaLia.Dialog;
using Xunit;

namespace Dialog.Tests
{
    public class MessageDialogViewModelTests
    {
        [Fact]
        public void OkAsksTheBoundWindowToClose()
        {
            var viewModel = new MessageDialogViewModel("Disk full", "Error");
            var announced = new List<string>();
            viewModel.PropertyChanged += (sender, e) => announced.Add(e.PropertyName);

            viewModel.OkCommand.Execute(null);

            Assert.True(viewModel.CloseWindow);
            Assert.Equal(new[] { "CloseWindow" }, announced);
        }
    }
}
