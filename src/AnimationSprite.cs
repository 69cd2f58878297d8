/*
 * Plays a flipbook animation by moving a renderer's texture window across a grid of frames packed
 * into one texture. An owner calls PlayAnimationSprite once per frame: it advances a timer, turns
 * the timer into a frame index (looping, or bouncing in ping-pong mode), then sets the material's
 * texture scale and offset to that cell. Playback can freeze on a chosen frame, destroy the object
 * or send a message on the last frame, and initAnimationData starts it over.
 */
using UnityEngine;

public class AnimationSprite : MonoBehaviour
{
    public bool lineMode = false;
    public int columnXSize = 3;//切图X方向数量
    public int columnYSize = 2;//切图Y方向数量
    public float frameSpeed = 2f;//帧频率 数值越大越不快
    public bool pingpangMode = false;
    public bool destory = false;
    /// <summary>
    /// One-based frame number to freeze on, and 0 never freezes. Once reached, oneTime turns false,
    /// index keeps its value and the same cell is redrawn every call.
    /// </summary>
    public int lastFrameNo = 0;//动画结束停留
    private int index;
    private float frameRateX;
    private float frameRateY;
    private float myTime = 0;
    private int myIndex = 0;
    private int preIndex = 0;
    private int lastIndex = 0;
    public bool ReceiveOneTimeMessage = false;//是否收到当前动画播放一次时的回调信息

    private int frameNumber = 3;//只播放N张图片
    public bool direction = true;//true 横方向   false 竖方向
    private bool oneTime = true;
    private bool addDirection = true;
    /// <summary>
    /// Clears the timer and frame state so a frozen animation plays again. addDirection and the
    /// public settings keep their values.
    /// </summary>
    public void initAnimationData()
    {
        index = 0;
        myTime = 0;
        myIndex = 0;
        preIndex = 0;
        lastIndex = 0;
        oneTime = true;
    }
    public void PlayAnimationSprite()
    {
        // In lineMode only one row of columnXSize frames is used; otherwise every grid cell is a
        // frame.
        frameNumber = columnXSize;
        if (!lineMode)
        {
            frameNumber = columnXSize * columnYSize;
        }
        if (frameNumber == 0)
        {
            return;
        }
        frameRateX = 1f / columnXSize;
        frameRateY = 1f / columnYSize;
        if (oneTime)
        {
            // A full cycle through all frames takes frameSpeed seconds. For example, with 6 frames
            // and frameSpeed 2, after 1 s myTime is 0.5, myIndex is 3 and index is 3.
            myTime += Time.deltaTime / frameSpeed;
            myIndex = (int)(myTime * frameNumber);
            index = myIndex % frameNumber;
            if (pingpangMode)
            {
                // Each change of the looping index moves one step from lastIndex and turns back at
                // either end, so 3 frames show 0, 1, 2, 1, 0, 1.
                if (preIndex != index)
                {
                    preIndex = index;
                    if (addDirection)
                    {
                        index = lastIndex + 1;
                        if (index >= frameNumber)
                        {
                            index = lastIndex - 1;
                            addDirection = false;
                        }
                        lastIndex = index;
                    }
                    else
                    {
                        index = lastIndex - 1;
                        if (index < 0)
                        {
                            index = lastIndex + 1;
                            addDirection = true;
                        }
                        lastIndex = index;
                    }
                }
                else
                {
                    index = lastIndex;
                }
            }

        }
        // row is one-based. For example, with columnXSize 3, index 4 gives column 1 and row 2.
        int column = index % columnXSize;
        int row = (index + columnXSize) / columnXSize;
        Vector2 size;
        Vector2 startPosition;
        if (direction)
        {
            if (lineMode)
            {
                size = new Vector2(frameRateX, frameRateY);//宽高
                startPosition = new Vector2(column * frameRateX, frameRateY * row);
            }
            else
            {
                size = new Vector2(frameRateX, frameRateY);//宽高
                // Rows are read from the top of the texture downward. With columnYSize 2, row 1
                // gives a y offset of 0.5 and row 2 gives 0.
                startPosition = new Vector2(column * frameRateX, 1 - frameRateY * row);
            }
        }
        else
        {
            size = new Vector2(frameRateX, frameRateY);//宽高
            startPosition = new Vector2(column * frameRateX, 1 - frameRateY * row);
        }


        gameObject.GetComponent<Renderer>().material.mainTextureScale = size;//设置初始大小
        gameObject.GetComponent<Renderer>().material.mainTextureOffset = startPosition; //初始位置
        if (index == frameNumber - 1 && destory)
        {
            Destroy(gameObject);
        }
        else if (index == frameNumber - 1 && ReceiveOneTimeMessage)
        {
            // It is sent on every call while the last frame shows, so it can arrive more than once
            // per cycle.
            SendMessage("AnimationSpritePlayOneEnd");
        }
        if (lastFrameNo != 0)
        {
            if (index == lastFrameNo - 1)
            {
                oneTime = false;//只播放一遍
            }
        }

    }
}
