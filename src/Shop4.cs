public class Shop4 : Shop {
}
