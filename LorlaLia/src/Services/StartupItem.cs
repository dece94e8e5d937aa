/*
 * Pairs a prompt action, run through Prompt, with a default action that callers read from
 * DefaultSetting and invoke themselves.
 */
using System;

namespace LorlaLia.Services
{
    public class StartupItem
    {
        private readonly Action _promptSetting;

        public StartupItem(Action promptSetting, Action defaultSetting)
        {
            _promptSetting = promptSetting;
            DefaultSetting = defaultSetting;
        }

        public void Prompt()
        {
            _promptSetting();
        }

        public Action DefaultSetting { get; private set; }
    }
}
