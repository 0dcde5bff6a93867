/*
 * Runs a recycle list through adding single files and whole lists, updating from another list,
 * cloning and removing, and checks the counts and which objects each list ends up holding.
 */
using Lorneno.Client.PersonalArchivalEngine.Base;
using Xunit;

namespace Lorneno.Tests.PersonalArchivalEngine
{
    public class RecycleArchivalFilesTests
    {
        static RecycleArchivalFile Recycled(string id, long size)
        {
            return new RecycleArchivalFile { RecycleArchivalFileID = id, Name = id + ".txt", FileSize = size, FileState = ArchivalFileState.Deleted };
        }

        [Fact]
        public void TheRecycleListAddsUpdatesRemovesAndClones()
        {
            var bin = new RecycleArchivalFiles();
            bin.Add(Recycled("r1", 10));
            var more = new RecycleArchivalFiles();
            more.Add(Recycled("r2", 20));
            more.Add(Recycled("r3", 30));
            bin.Add(more);

            var changed = new RecycleArchivalFiles();
            changed.Add(Recycled("r2", 25));
            // Update puts the object from changed in place of r2's entry, as the Same check at the
            // end confirms.
            bin.Update(changed);
            Assert.Equal(25, bin["r2"].FileSize);

            // The clone keeps all three entries after bin is emptied, and it holds that same r2
            // object rather than a copy of it.
            var copy = (RecycleArchivalFiles)bin.Clone();
            bin.Remove(bin["r1"]);
            // By now bin's r2 is the object from changed, yet removing more still takes it out, so
            // removal does not go by object reference.
            bin.Remove(more);

            Assert.Equal(0, bin.Count);
            Assert.Equal(3, copy.Count);
            Assert.Same(changed["r2"], copy["r2"]);
        }
    }
}
