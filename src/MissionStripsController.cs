/*
 * Slides a group of horizontal stripe obstacles in from the sides and back out, and supplies
 * rotation settings for each category and difficulty. scaleZeroMesh parks each stripe at local x
 * -9 or +9 on alternating sides and deactivates it. animateObstacleIn then calls
 * checkHiddenStripes, which reactivates the stripes and hides a range that depends on the
 * category. Each stripe left active tweens to x 0. animateObstacleOut sends stripes back to the
 * sides they were parked on. setCategory stores the values that these methods and the rotation
 * getters read.
 */
using UnityEngine;
using DG.Tweening;

public class MissionStripsController : MissionGenericController
{
    public float smallfanXScale = 130f;
    public float smallfanYScale = 130f;
    public float smallfanZScale = 130f;

    public float bigfanXScale = 260f;
    public float bigfanYScale = 260f;
    public float bigfanZScale = 260f;
    public override void animateObstacleIn(GameObject obstacle)
    {
        // The obstacle passed in is a single stripe, and its parent holds the whole group.
        GameObject stripesGroup = obstacle.transform.parent.gameObject;
        
        // This must run before the loop: it decides which stripes are active, and the activeSelf
        // test below depends on that.
        checkHiddenStripes();
        for (int i = 0; i<stripesGroup.transform.childCount; i++)
        {
            GameObject singleStripe = stripesGroup.transform.GetChild(i).gameObject;

            // Hidden stripes stay parked at the side, and only active ones slide to local x 0 over
            // 0.6 seconds.
            if(singleStripe.activeSelf)
                singleStripe.transform.DOLocalMoveX(0, 0.6f, false);
        }

       

    }

    public override void animateObstacleOut(GameObject obstacle)
    {
        GameObject stripesGroup = obstacle.transform.parent.gameObject;

        for (int i = 0; i < stripesGroup.transform.childCount; i++)
        {
            GameObject singleStripe = stripesGroup.transform.GetChild(i).gameObject;

            // Even indices leave to the left and odd ones to the right, the same sides
            // scaleZeroMesh parks them on.
            if (i%2 == 0)
                singleStripe.transform.DOLocalMoveX(-9, 0.3f, false);
            else
                singleStripe.transform.DOLocalMoveX(9, 0.3f, false);

        }
    }

    void checkHiddenStripes()
    {
        if (category == MissionCategories.SMALL_SKIP_1)
        {
            // The end index is exclusive, so this hides children 14, 13, 12, 11 and 10, and the
            // group needs at least 15 children.
            hideStripes(14, 9);
        }
        else if (category == MissionCategories.SMALL_SKIP_2)
        {
            // Hides children 10 down to 5.
            hideStripes(10, 4);
        }
        else
        {
            // Other categories hide none, so every stripe comes back.
            hideStripes(0, 0);
        }

    }
    public override float getContinousRotationSpeed()
    {
        switch(category)
        {
            case MissionCategories.SMALL_SKIP_1:
                // The difficulty's integer value indexes the array, so it must be 0, 1 or 2; for
                // example, index 2 gives 40.
                return new float[] { 25, 10, 40 }[(int)difficulty];

            case MissionCategories.SMALL_SKIP_2:
               return new float[] { 20, 25, 40 }[(int)difficulty];

        }

        // Any other category gets 30, whatever the difficulty.
        return 30;
    }

    public override float getOneTimeRotationAngel()
    {
        switch (category)
        {
            case MissionCategories.SMALL_SKIP_1:
                return new float[] {20,100,40 }[(int)difficulty];



            case MissionCategories.SMALL_SKIP_2:
                return new float[] { 20, 50, 40 }[(int)difficulty];

        }

        return 30;
    }

    public override float getRotationYoyoTime()
    {
        switch (category)
        {
            case MissionCategories.SMALL_SKIP_1:
                return new float[] { 1, 1, 0.2f}[(int)difficulty];

            case MissionCategories.SMALL_SKIP_2:
                return new float[] { 1, 1, 0.2f }[(int)difficulty];

        }
        return 1;
    }

    /// <summary>
    /// First reactivates every child of this object's first child. Then it deactivates indices from
    /// startcount down to endCount + 1, so passing startcount &lt;= endCount hides nothing.
    /// </summary>
    void hideStripes(int startcount, int endCount)
    {
        GameObject stripesGroup = this.transform.GetChild(0).gameObject;

        for (int i = 0; i < stripesGroup.transform.childCount; i++)
        {
            GameObject singleStripe = stripesGroup.transform.GetChild(i).gameObject;
            singleStripe.SetActive(true);
        }

        for (int i = startcount; i > endCount; i--)
        {
            GameObject singleStripe = stripesGroup.transform.GetChild(i).gameObject;

            singleStripe.SetActive(false);
        }



    }

    public override void obstacleColor(GameObject obstacle, Color col,Color col2)
    {
        GameObject stripesGroup = obstacle.transform.parent.gameObject;

        for (int i = 0; i < stripesGroup.transform.childCount; i++)
        {
            GameObject singleStripe = stripesGroup.transform.GetChild(i).gameObject;
            // Adjacent stripes alternate between the two colors, set on the first material of each
            // MeshRenderer.
            if (i % 2 == 0)
                singleStripe.GetComponent<MeshRenderer>().materials [0].color = col;
            else
                singleStripe.GetComponent<MeshRenderer>().materials [0].color = col2;
            
        }
    }

    public override void scaleZeroMesh(GameObject obj)
    {
        float posy = 3.4f;
        float posadder = -0.5f;
        int freeSpace = UnityEngine.Random.Range(2, 6);
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject singleStripe = obj.transform.GetChild(i).gameObject;
            if (i % 2 == 0)
                singleStripe.transform.localPosition =  new Vector3(-9, posy, 0);
            else
                singleStripe.transform.localPosition = new Vector3(9, posy, 0);

            // Every stripe ends up inactive here until animateObstacleIn reactivates it.
            singleStripe.SetActive(false);
            // Stripes step down by 0.5: y runs 3.4, 2.9, 2.4 and so on.
            posy = posy + posadder;
        }
    }

    public override void setCategory(MissionCategories cat, MissionDifficulty difficulty1, GameManagerBuildBox.ObstaclesState movingState1, MissionDirection directionMoving1)
    {
        category = cat;
        movingState = movingState1;
        difficulty = difficulty1;
        directionMoving = directionMoving1;
    }



	// Update is called once per frame
	void Update () {
	
	}
   
}
