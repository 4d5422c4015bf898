/*
 * Shows one preview clip per chapter group inside the actor's animation. ViewChapterPreviewGroup
 * looks up, for each group in ModelChapterGroupEnum.ALL, a child clip named by the group's preview
 * string. It wraps that clip in a ViewChapterPreview that starts on the group's first chapter, and
 * setModelChapterTo later retargets one preview. ViewChapterPreview.refresh moves its clip to the
 * chapter's preview frame and plays fade and scale effects only when the frame actually changes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class ViewChapterPreview : ViewBase {

    public ModelChapter modelChapter;

    private FlashAnimationView flashAnim;

    public ViewChapterPreview(Actor actor, MovieClip pVisual) : base(actor, pVisual){
        // The clip sits on frame 1 until the first refresh moves it to the chapter's preview
        // frame.
        flashAnim = new FlashAnimationView((DisplayObjectContainer) pVisual);
        flashAnim.setAnim(ModelFlashAnimationEnum.FX_STORY_SELECT_CHAPTERS);
        flashAnim.gotoAndStop(1);
    }

    public override void destroy() {
        base.destroy();
        flashAnim.destroy();
    }

    public override void refresh() {
        base.refresh();

        int frameToGoTo = modelChapter.getFrameOfPreview();
        if (previewContainer == null){
            return;
        }
        // Returning early when the clip is already on the target frame keeps repeated refreshes,
        // such as refreshAll, from replaying the effects.
        if (previewContainer.currentFrame == frameToGoTo) return;

        flashAnim.gotoAndStop(modelChapter.getFrameOfPreview());
        EffectFadeOut.addToActorWithSpecificMc(actor, previewContainer, 20);
        // The clip starts at 0.95 scale and eases back to 1 at 0.05, alongside a 20-step fade.
        EffectScaleBackTo1 eff = EffectScaleBackTo1.addToActorWithSpecificMc(actor, previewContainer, .95f, .95f);
        eff.ease = .05f;
    }

    public MovieClip previewContainer {
        get {
            return flashAnim.anim;
        }
    }

    internal void animSelect() {
        EffectScaleBackTo1.addToActorWithSpecificMc(actor, previewContainer, 1.1f, 1.1f);
    }
}
class ViewChapterPreviewGroup : ViewBase {

    public VectorFlash<ViewChapterPreview> list = new VectorFlash<ViewChapterPreview>();
    public ViewChapterPreviewGroup(Actor actor, MovieClip pVisual) : base(actor, pVisual)
    {
        initAll();
    }
    private void initAll() {

        for (int i = 0; i < ModelChapterGroupEnum.ALL.length; i++){
            ModelChapterGroup group = ModelChapterGroupEnum.ALL[i];

            MovieClip mc = getPreviewMcOfGroup(group);
            // Groups with no matching child clip get no preview, so list can be shorter than the
            // number of groups.
            if (mc == null) continue;
            ViewChapterPreview preview = new ViewChapterPreview(actor, mc);
            // Each preview begins on its group's first chapter; setModelChapterTo swaps that
            // chapter later.
            preview.modelChapter = group.getFirstChapterOfGroup();
            preview.refresh();
            list.push(preview);
        }

    }

    public void refreshAll() {
        for (int i = 0; i < list.length; i++){
            list[i].refresh();
        }
    }

    public void setModelChapterTo(ModelChapter modelChapter) {
        // Only the preview of the chapter's own group changes. If that group has no preview,
        // getFromModelGroup() returns null and nothing changes.
        ViewChapterPreview preview = getFromModelGroup(modelChapter.modelGroup);
        if (preview == null) return;
        preview.modelChapter = modelChapter;
        preview.refresh();      
    }

    MovieClip getPreviewMcOfGroup(ModelChapterGroup modelGroup) {
        string previewStr = modelGroup.getPreviewStr();
        // Looks up the child by name; a missing child, or one that is not a MovieClip, yields
        // null.
        return ((DisplayObjectContainer)actor.renderComponent.animView.anim).getChildByName(previewStr) as MovieClip;
    }

    internal ViewChapterPreview getFromModelGroup(ModelChapterGroup modelGroup) {

        for (int i = 0; i < list.length; i++){
            // Matches on the group of the preview's current chapter, and the first match wins.
            if (list[i].modelChapter.modelGroup.isEquals(modelGroup)) {
                return list[i];
            }
        }
        return null;
    }
}
