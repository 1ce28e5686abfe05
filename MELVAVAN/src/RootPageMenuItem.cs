using System;

namespace MELVAVAN
{
    public class RootPageMenuItem
    {
        public RootPageMenuItem()
        {
            // New menu entries open JALLATIXHomePage unless TargetType is set afterwards.
            TargetType = typeof(JALLATIXHomePage);
        }
        public int Id { get; set; }
        public string Title { get; set; }
        public string IconSource { get; set; }
        public Type TargetType { get; set; }
    }
}
