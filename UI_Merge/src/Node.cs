/*
 * Packs rectangles into a fixed area using a binary tree of splits. Insert finds the first free
 * leaf that fits the size, marks it taken and returns its rectangle, or None when nothing fits.
 */
using System.Drawing;

using Nemerle.Core;

class Node
{
    readonly Rectangle rectangle;
    Node child1;
    Node child2;
    bool isTaken;
    
    public Node(int x, int y, int width, int height)
    {
        this.child1 = null;
        this.child2 = null;
        this.isTaken = false;
        this.rectangle = new Rectangle(x, y, width, height);
    }
    
    public option<Rectangle> Insert(Size sz)
    {
        Node node = RecursiveInsert(sz);
        if (node == null)
            return option<Rectangle>.None._N_constant_object;
        return new option<Rectangle>.Some(node.rectangle);
    }
    
    Node RecursiveInsert(Size sz)
    {
        // A split node has both children, so the second subtree is tried only when the first has
        // no room.
        if (child1 != null)
            return child1.RecursiveInsert(sz) ?? child2.RecursiveInsert(sz);
        else if (isTaken || rectangle.Width < sz.Width || rectangle.Height < sz.Height)
            return null;
        else if (rectangle.Width == sz.Width && rectangle.Height == sz.Height) {
            // Marking the exact fit as taken keeps later inserts from reusing it.
            isTaken = true;
            return this;
        } else {
            // Splits on the side with more spare room: a 100x40 node and a 30x30 piece give a
            // width gap of 70 and a height gap of 10, so it becomes a 30x40 column and a 70x40
            // remainder.
            if (checked(rectangle.Width - sz.Width) > checked(rectangle.Height - sz.Height)) {
                child1 = new Node(rectangle.X, rectangle.Y, sz.Width, rectangle.Height);
                child2 = new Node(checked(rectangle.X + sz.Width), rectangle.Y, checked(rectangle.Width - sz.Width), rectangle.Height);
            } else {
                child1 = new Node(rectangle.X, rectangle.Y, rectangle.Width, sz.Height);
                child2 = new Node(rectangle.X, checked(rectangle.Y + sz.Height), rectangle.Width, checked(rectangle.Height - sz.Height));
            }
            // The first child now matches the piece on one side, so this call splits it once more
            // or takes it as an exact fit.
            return child1.RecursiveInsert(sz);
        }
    }
}
