/*
 * Adds nothing to ArchivalMedia. Its constructor only calls the base one.
 */
namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public class RemovableMedia:ArchivalMedia
    {
        public RemovableMedia()
            : base()
        { 
        }
    }
}
