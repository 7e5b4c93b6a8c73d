using ZedGraph;

namespace norletro
{
    /// <summary>
    /// The start marker of a profile graph: the vertical start line and its label, built on the
    /// preview graph and drawn again on the main form's full profile graph.
    /// </summary>
    public class GraphStartObject
    {
        private PointPairList startLinePairList;
        private TextObj startTextObject;

        public GraphStartObject(PointPairList startLinePairList, TextObj startTextObject)
        {
            this.startLinePairList = startLinePairList;
            this.startTextObject = startTextObject;
        }

        public PointPairList getStartLinePairList()
        {
            return startLinePairList;
        }

        public TextObj getStartTextObject()
        {
            return startTextObject;
        }
    }
}
