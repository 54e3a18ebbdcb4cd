public class Shop2 : Shop {
}
