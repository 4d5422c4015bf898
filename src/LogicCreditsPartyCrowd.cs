/*
 * Animates a credits crowd on each beat. Children of the crowd clip named layer0, layer1 and so on
 * are gathered as layers, and every movie clip inside each layer is gathered as a dancer. Each
 * beat makes the layers jump in turn and restarts every dancer at frame 1 or 29, chosen at random.
 */
using flash.display;

class LogicCreditsPartyCrowd
{
    MovieClip crowdMc;
    VectorFlash<MovieClip> list;
    VectorFlash<MovieClip> listChild;
    FxCreditsParty fxCreditsParty;

    public LogicCreditsPartyCrowd(FxCreditsParty pFxCreditsParty)
    {
        fxCreditsParty = pFxCreditsParty;
        crowdMc = fxCreditsParty.crowdMc;
        initLayers();
        initChild();
    }

    void initChild()
    {
        listChild = new VectorFlash<MovieClip>();
        for (int i = 0; i < list.length; i++)
        {
            MovieClip layer = list[i];
            for (int j = 0; j < layer.numChildren; j++)
            {
                MovieClip child = layer.getChildAt(j) as MovieClip;
                // Children that are not movie clips are skipped.
                if (child == null) continue;
                if (MathFlash.random() < 0.5f)
                {
                    child.gotoAndPlay(29);
                }
                listChild.push(child);
            }
        }
    }

    void initLayers()
    {
        list = new VectorFlash<MovieClip>();
        MovieClip layer = getLayer(0);
        int i = 0;
        // Stops at the first missing name, so layer0, layer1 and layer3 give two layers.
        while(layer != null)
        {
            list.push(layer);
            i++;
            layer = getLayer(i);
        }
    }

    internal void onBeat(ModelSpawn modelSpawn)
    {
        for (int i = 0; i < list.length; i++)
        {
            // Layer i jumps after a wait of i*8, so layer 3 starts at 24 and the jump ripples
            // across the layers.
            CallbackWaitEffect.addWaitCallbackToActor(fxCreditsParty, new Callback<MovieClip>(animJump, list[i]), i * 8);
        }
        for (int i = 0; i < listChild.length; i++)
        {
            MovieClip child = listChild[i];
            if (MathFlash.random() < 0.5f)
            {
                child.gotoAndPlay(29);
            }
            else
            {
                child.gotoAndPlay(1);
            }
        }
    }

    private void animJump(MovieClip layer)
    {
        EffectKickBackUI.addToActor(fxCreditsParty, layer, 0, -50);
    }

    public MovieClip getLayer(int i)
    {
        return crowdMc.getChildByName("layer" + i) as MovieClip;
    }


}
