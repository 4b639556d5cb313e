namespace EZIDSharedComponents.Models
{
    /// <summary>
    /// One smart card type of the inventory gallery: its name and the image file under images/app/.
    /// </summary>
    public class SCImageModel
    {
        public string KeyName { get; set; }
        public string ImageUrl { get; set; }
    }
}
