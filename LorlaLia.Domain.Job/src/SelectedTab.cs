using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Domain.Job
{
    public class SelectedTab : ISelectedTab
    {
        public int Index { get; set; }
    }
}
