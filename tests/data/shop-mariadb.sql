-- The MariaDB test database of the source-side tests (.ci/run creates it as database shop for user brivitro).
CREATE TABLE customers (
    customer_id int NOT NULL PRIMARY KEY,
    name varchar(100) NOT NULL,
    email varchar(200) NULL UNIQUE COMMENT 'Contact address',
    created_at timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP
) COMMENT = 'People who order';

CREATE TABLE orders (
    order_id int NOT NULL PRIMARY KEY,
    customer_id int NOT NULL,
    total decimal(10, 2) NOT NULL,
    status varchar(20) NULL,
    CONSTRAINT orders_customer_fk FOREIGN KEY (customer_id) REFERENCES customers (customer_id),
    CONSTRAINT orders_customer_status_key UNIQUE (customer_id, order_id)
);

CREATE VIEW big_orders AS
    SELECT o.order_id, c.name, o.total FROM orders o JOIN customers c ON c.customer_id = o.customer_id WHERE o.total > 100;

CREATE FUNCTION order_count(p_customer_id int) RETURNS int READS SQL DATA
    RETURN (SELECT count(*) FROM orders WHERE customer_id = p_customer_id);

CREATE PROCEDURE close_orders(IN p_customer_id int)
    UPDATE orders SET status = 'closed' WHERE customer_id = p_customer_id;

CREATE TRIGGER orders_status_trigger BEFORE INSERT ON orders FOR EACH ROW
    SET NEW.status = COALESCE(NEW.status, 'new');

INSERT INTO customers (customer_id, name, email) VALUES
    (1, 'Alice Smith', 'alice@example.com'),
    (2, 'Bob', NULL),
    (3, 'Carl', 'carl-at-example'),
    (4, 'Dorothy Jones', 'dorothy@example.com');

INSERT INTO orders (order_id, customer_id, total, status) VALUES
    (10, 1, 250.00, 'open'),
    (11, 1, 20.50, 'closed'),
    (12, 2, 99.99, 'open'),
    (13, 4, 120.00, NULL);
