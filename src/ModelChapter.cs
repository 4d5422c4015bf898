/*
 * A map chapter that pairs a story checkpoint with its group; its preview frame is its 0-based
 * index plus one.
 */
using UnityEngine;

public class ModelChapter : ModelBase {
    public ModelStoryCheckpoint modelSong;
    public ModelChapterGroup modelGroup;
    int index;

    public ModelChapter(string pId, int pIndex, ModelChapterGroup pModelGroup, ModelStoryCheckpoint pModelSong) : base(pId) {
        this.modelSong = pModelSong;
        this.modelGroup = pModelGroup;
        this.index = pIndex;
    }

    /// <summary>
    /// Index 0 gives frame 1, and NULL's index of -1 gives 0.
    /// </summary>
    public int getFrameOfPreview(){
            return this.index+1;
    }
}
