namespace CalvoNor
{
    public partial class prilavel_lib
    {
        // Callback receiver
        public unsafe delegate int CallbackResponse(int eqid, ref DSHMSG rmsg);
    }
}
