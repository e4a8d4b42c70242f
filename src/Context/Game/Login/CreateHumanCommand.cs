/*
 * Command bound to the create-human signal in the login context. It receives the template id and
 * name by injection, and Execute returns at once when the name is null or empty.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using strange.extensions.command.impl;

namespace com.bribevex.Context.Game.Login
{
    public class CreateHumanCommand : LoginBaseCommand
    {
        [Inject]
        public int TemplateId { get; set; }

        [Inject]
        public string Name { get; set; }

        public override void Execute()
        {
            if(string.IsNullOrEmpty(Name))
            {
                return;
            }

            // Counts the name without spaces: "Al Bo" gives 4 here, while the next line gives 5.
            int _countCharactersProcessed = Name.Replace(" ", "").Length;
            int _inputNameWidth = Name.Length;
        }
    }
}
