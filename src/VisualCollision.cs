/*
 * VisualCollision is an empty component base, and VisualLinkCollision uses it to make a chain of
 * movie clips harmful. On each update, it rebuilds one LinkInfo per clip from the clip's world
 * position and half its scaled width. It then attacks heroes with a circle at each link, passing
 * the vector to the next link as the two trailing arguments.
 */
using System.Collections.Generic;

public class VisualCollision : ActorComponent
{
        
    public VisualCollision() : base() 
    {

    }
}

public class VisualLinkCollision : VisualCollision
{
    #region Variable & Properties 
    private List<MovieClip> allMc;
    private List<LinkInfo> allLinks;
    private Point p;
    public VisualLinkCollision(List<MovieClip> p_allMc) : base() 
    {
        p = new Point();
        allMc = new List<MovieClip>(p_allMc);
        allLinks = new List<LinkInfo>();
    }
    #endregion

    #region Base Method   
    public override void update()
    {
        base.update();
        
        allLinks.Clear();

        for (int i = 0; i < allMc.Count; i++)
        {
            MovieClip m = allMc[i];

            p = m.localToGlobal(new Point());
            p = CameraFlash.mainCamera.getCoordInWorld(p.x, p.y);

            allLinks.Add(new LinkInfo(new Point(p.x, p.y), m, m.width * m.scaleX * 0.5f));
        }
        
        
        // Three or more links form a closed loop (0-1, 1-2, 2-0), two links give a single 0-1
        // segment, and one or no links give no attack.
        int max = allLinks.Count > 2 ? allLinks.Count : allLinks.Count - 1;
        for (int i = 0; i < max; i++)
        {
            LinkInfo l1 = allLinks[i];
            LinkInfo l2 = i == allLinks.Count - 1 ? allLinks[0] : allLinks[i + 1];
            UnityEngine.Vector2 v1 = new UnityEngine.Vector2(l2.point.x - l1.point.x, l2.point.y - l1.point.y);
            CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, l1.point.x, l1.point.y, l1.radius,v1.x, v1.y);
        }

    }

    public class LinkInfo
    {
        public int ID;
        public Point point;
        public MovieClip mc;
        public float radius;
        public LinkInfo(Point p,MovieClip m,float r)
        {
            point = p;
            mc = m;
            radius = r;
        }
    }
}

#endregion
