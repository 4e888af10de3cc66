namespace GalteBex
{
    public interface ICamera
    {
        byte[] TakePhoto();
    }
}
